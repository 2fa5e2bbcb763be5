/*
 * DES-based helpers that work in place on byte arrays in 8-byte blocks. They provide a random
 * block generator, CBC and CFB modes over single DES, CFB over triple DES in EEE form, and a
 * signature built by chained encryption. All ciphering goes through DesBaseClass with a prepared
 * key. The generator keeps L0, Key and initialized as static state shared by every call, and
 * prepares Key once, on the first call. In the CFB routines the cipher runs only in the encrypt
 * direction, and a trailing partial block is XORed with part of one more keystream block.
 */
using System.Text;
using System.Security.Cryptography;

namespace Brivalin
{
    public class UcryptClass
    {
        const int LBN_SELCHANGE = 1;
        const int WM_COMMAND = 0x111;
        const int LB_GETCURSEL = 0x188;
        const int LB_GETTEXTLEN = 0x18a;
        const int LB_ADDSTRING = 0x180;
        const int LB_GETTEXT = 0x189;
        const int LB_DELETESTRING = 0x182;
        const int LB_GETCOUNT = 0x18b;

        /// <summary>
        /// initialized, Key and L0 form the generator's state; L0 also carries the chained value
        /// from one call to the next.
        /// </summary>
        private static uint initialized = 0;
        private static TDES_prep_key  Key = new TDES_prep_key();
        private static byte[]  L0 = { 0x6a ,0x8f, 0x22 ,0xd5 ,0x2a ,0xd0, 0x21 ,0xd7 } ;

        private UcryptClass(){}
/*
    * uzyskaj blok losowy
    */
        public static void CrUtil_Get_random_block(ref byte[] block)
        {
         // block must hold at least 8 bytes; only its first 8 are written.
         byte[] rnd = new byte[8];
         int i;

         using (RandomNumberGenerator R = RandomNumberGenerator.Create())
         {
         // The first call replaces L0 with random bytes and prepares Key from them; later calls
         // keep that key.
         if(initialized == 0)
         {
            R.GetBytes(rnd);
            for(i=0;i<8;i++)  L0[i] = rnd[i];
            DesBaseClass.DES_prepare_key(    ref    L0,0,   ref Key );
            initialized = 1;
         }

         // Each output is E(previous L0) XOR fresh random bytes, and that result becomes the next
         // L0, so the outputs chain.
         DesBaseClass.DES_crypt( ref L0,0, ref Key, Hak2DefsClass.DES_ENCRYPT) ;
         R.GetBytes(rnd);
         for(i=0;i<8;i++)
         {
           L0[i] ^= rnd[i];
           block[i] = L0[i];
         }
         }
        }

        /// <summary>
        /// data must hold nof_blocks * 8 bytes; each block is XORed with the IV or the previous
        /// ciphertext block, then encrypted where it lies.
        /// </summary>
        private void CrUtil_DES_encrypt_CBC(ref byte[] init_vect,ref byte[] data,uint nof_blocks,ref TDES_prep_key key)
        {
	  long i;
	  int  j;

	  for (i=0;i<nof_blocks; i++)
	  {
	    if (i==0)
            {
              for(j=0;j<8;j++)
	        data[i*8+j] ^= init_vect[j];
	    }
	    else
	    {
		for(j=0;j<8;j++)
	          data[i*8+j] ^= data[(i-1)*8+j];
	    } 
 	    DesBaseClass.DES_crypt(ref data,(int)i*8,ref key,Hak2DefsClass.DES_ENCRYPT);
	  }
        }


        private void CrUtil_DES_decrypt_CBC(ref byte[] init_vect,ref byte[] data,uint nof_blocks,ref TDES_prep_key key)
        {
	  uint i;
	  uint j;

	  // Walks from the last block back so the preceding block is still ciphertext when its XOR is
	  // needed; a forward pass would XOR with bytes already decrypted.
	  i = nof_blocks;
	  while(i!=0)
	  {
	    i--;
 	    DesBaseClass.DES_crypt(ref data,(int)i*8,ref key,Hak2DefsClass.DES_DECRYPT);
	    if (i==0)
	    {
              for(j=0;j<8;j++)
		data[(int)i*8+ j] ^= init_vect[j];
	    }
	    else
	    {
              for(j=0;j<8;j++)
		  data[(int)i*8+j] ^= data[((int)i-1)*8+j];
	    }
	  } 
        }

        private void CrUtil_DES_encrypt_CFB(ref byte[] init_vect,ref byte[] data,uint size,ref TDES_prep_key key)
        {
	  byte[] temporary_vector = new byte[8];
	  // size need not be a multiple of 8: with size 20 there are two full blocks, and the last 4
	  // bytes are XORed with E of the ciphertext in bytes 8..15.
	  uint nof_blocks = (uint)((size / 8));
	  uint i;
	  uint j;

	  for (i=0;i<nof_blocks; i++)
	  {
	    if (i!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[((int)i-1)*8+j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<8;j++)
	      data[(int)i*8+j] ^= temporary_vector[j];
	  } 

          if((size % 8)!= 0)
	  {
	    if (nof_blocks!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[((int)nof_blocks-1)*8+j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<size %8;j++)
	      data[(int) nof_blocks*8+j]^= temporary_vector[j];
	   }
	}


        private void CrUtil_DES_decrypt_CFB(ref byte[] init_vect,ref byte[] data,uint size,ref TDES_prep_key key)
        {
	  byte[] temporary_vector = new byte[8];
	  uint i;
	  uint j;
	  uint nof_blocks = size / 8;

	  // The tail is handled first because its keystream comes from the last full ciphertext block,
	  // which the block loop below overwrites.
	  if((size % 8) != 0 )
          {
	    if (nof_blocks!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[((int)nof_blocks-1)*8 + j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<size % 8;j++)
	      data[(int)nof_blocks*8+j] ^= temporary_vector[j] ;
	  }

	  // Blocks run from last to first, and each takes its keystream from the block before it while
	  // that block is still ciphertext; the first block uses the IV.
	  for (i=0;i<nof_blocks;i++)
	  {
	    if((nof_blocks-1-i)!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[(int)(nof_blocks-1-i-1)*8+j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<8;j++)
	      data[(int)(nof_blocks-1-i)*8+j] ^= temporary_vector[j]; 
	  } 
        }


        /// <summary>
        /// Same layout as the single-DES CFB pair, with the keystream from DES3_EEE_crypt under the
        /// three-part key.
        /// </summary>
        private void CrUtil_DES3_EEE_encrypt_CFB(ref byte[] init_vect,ref byte[] data,uint size,ref TDES3_prep_key key)
        {
	  byte[] temporary_vector = new byte[8];
	  uint nof_blocks;
	  uint i;
	  uint j;

	  nof_blocks = size / 8;
	  for (i=0;i<nof_blocks; i++)
	  {
	    if (i!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[((int)i-1)*8 + j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES3_EEE_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<8;j++)
	      data[(int)i*8+j] ^= temporary_vector[j] ;
	   } 

	  if((size % 8)!=0)
	  {
	    if (nof_blocks!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[((int)nof_blocks-1)*8+j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES3_EEE_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);

	    for(j=0;j<size % 8;j++)
	      data[(int)nof_blocks*8+j] ^= temporary_vector[j];
	   }

        }

        private void CrUtil_DES3_EEE_decrypt_CFB(ref byte[] init_vect,ref byte[] data,uint size,ref TDES3_prep_key key)
        {
	  byte[] temporary_vector = new byte[8];
	  uint i;
	  uint j;
	  uint nof_blocks;

	  nof_blocks = size / 8;
	  if((size % 8)!=0)
	  {
	    if (nof_blocks!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[((int)nof_blocks-1)*8+j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES3_EEE_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<size % 8;j++)
	      data[(int)nof_blocks*8+j] ^= temporary_vector[j] ;
	  }

	  for (i=0;i<nof_blocks;i++)
	  {
	    if((nof_blocks-1-i)!=0)
	      for(j=0;j<8;j++)
		temporary_vector[j] = data[(int)(nof_blocks-1-i-1)*8+j];
	    else
	      for(j=0;j<8;j++)
		temporary_vector[j] = init_vect[j];
 	    DesBaseClass.DES3_EEE_crypt(ref temporary_vector,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<8;j++)
	      data[(int)(nof_blocks-1-i)*8+j]^= temporary_vector[j];
	  } 
        }

        /// <summary>
        /// Zeroes sign, then XORs in each 8-byte block, encrypting sign with Key1 before every
        /// block but the first. When size exceeds 8, a tail is XORed in after one more encryption.
        /// One triple-DES encryption finishes the result. With size 12: XOR bytes 0..7, encrypt,
        /// XOR bytes 8..11, then triple-encrypt. With size 5, only the XOR of five bytes comes
        /// first.
        /// </summary>
        private void CrUtil_Sign_data_MM(ref byte[] data,uint size,ref TDES3_prep_key key,ref byte[] sign)
        {
	  uint i;
	  uint j;
	  uint nof_blocks;

          for(j=0;j<8;j++) sign[j] = 0;
	  nof_blocks = size / 8;
	  for (i=0;i<nof_blocks;i++)
	  {
            if(i!=0) 
 	        DesBaseClass.DES_crypt(ref sign,0,ref key.Key1,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<8;j++) sign[j] ^= data[(int)i*8+j] ;
          } 
	  if( (size%8) != 0)
	  {
            if(size > 8 ) 
 	       DesBaseClass.DES_crypt(ref sign,0,ref key.Key1,Hak2DefsClass.DES_ENCRYPT);
	    for(j=0;j<size%8;j++) sign[j] ^= data[(int)nof_blocks*8+j] ;
	  }
 	  DesBaseClass.DES3_EEE_crypt(ref sign,0,ref key,Hak2DefsClass.DES_ENCRYPT);
	}




    }


}
