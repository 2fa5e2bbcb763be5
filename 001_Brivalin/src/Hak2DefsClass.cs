/*
 * Holds shared settings as public static fields of a static class: an application id, a minimum
 * password length, two 32-bit values at opposite extremes, a size, a set of command codes prefixed
 * CC_ and the two DES direction values. The fields are not const, so any code can assign them at
 * run time, and every reader then sees the new value.
 */
using System;

namespace Brivalin
{
  public static class Hak2DefsClass
  {
        public static int APPL_ID = 0xACCE55;

        public static int MIN_PASS_SIZE = 6;
        /// <summary>
        /// HAK2_EXACT has all 32 bits set and HAK2_ANY has none.
        /// </summary>
        public static UInt32 HAK2_EXACT = 0xFFFFFFFF;
        public static UInt32 HAK2_ANY = 0;
        public static int HAK2_XOP_SIZE = 26;
        /// <summary>
        /// The CC_ codes rise in value from here down but leave gaps, so each one has to be used by
        /// its name and cannot be worked out from its neighbours.
        /// </summary>
        public static int CC_RND_RD = 2;
        public static int CC_ST_DTA = 3;
        public static int CC_ERASE = 5;
        public static int CC_PSD_WR = 6;
        public static int CC_PS_LOCK = 7;
        public static int CC_DES_S1A = 9;
        public static int CC_DES3_S1 = 10;
        public static int CC_DES3_A = 11;
        public static int CC_A_WR = 21;
        public static int CC_PAD_WR = 22;
        public static int CC_PAD_RD = 28;
        public static int CC_PASS_CHG = 33;
        public static int CC_PASS_ADD = 35;
        public static int CC_PASS_WR_UPR = 38;
        public static int CC_PASS_DEL = 39;
        public static int CC_LOGOUT2 = 43;
        public static int CC_ERASES0 = 44;
        public static int CC_RESETC = 45;
        public static int CC_PASS_RD_UID = 48;
        public static int CC_PASS_ADD_N = 50;
        public static int CC_PASS_DEL_N = 51;
        public static int CC_ID_RD2 = 52;
        public static int CC_LOGIN2_N1 = 54;
        public static int CC_DES3_A_8 = 62;
        public static int CC_PSK_WR2 = 63;
        public static int CC_ST_CHK2 = 66;
        public static int CC_LOGIN2A = 67;
        public static int CC_DX_RD = 68;
        public static int CC_DX_RD4 = 69;
        public static int CC_DX_WR = 70;
        public static int CC_DX_WR4 = 71;
        public static int CC_DX_DELN = 72;
        public static int CC_DX_WR_S = 73;
        public static int CC_PASS_WR_OUID = 74;
        public static int CC_RESET2 = 75;
        public static int CC_SAM_ENCR3 = 77;
        public static int CC_SAM_DECR3 = 78;
        public static int CC_CFG_RD2 = 79;
        public static int DES_ENCRYPT = 0;
        public static int DES_DECRYPT = 1;


  }
}
