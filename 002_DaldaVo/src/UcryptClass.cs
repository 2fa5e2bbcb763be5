/*
 * Provides CBC and CFB modes over single DES and triple DES EEE, a MAC-style signature, and 8-byte
 * random blocks, all built on DesBaseClass block calls. Every routine works in place on the
 * caller's array in 8-byte blocks starting at offset 0. The decrypt routines walk from the last
 * block to the first, so the ciphertext block each step chains on is still unchanged when it is
 * read. Random blocks use a static prepared key and flag, which the first call sets up.
 */
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace DaldaVo
{
	public class UcryptClass
	{
		private const int LBN_SELCHANGE = 1;

		private const int WM_COMMAND = 273;

		private const int LB_GETCURSEL = 392;

		private const int LB_GETTEXTLEN = 394;

		private const int LB_ADDSTRING = 384;

		private const int LB_GETTEXT = 393;

		private const int LB_DELETESTRING = 386;

		private const int LB_GETCOUNT = 395;

		/// <summary>
		/// Zero until the first random-block call prepares prep_key, then 1. Later calls skip key
		/// preparation.
		/// </summary>
		private static uint initialized;

		// Prepared once, on the first call, and used by every later call.
		private static TDES_prep_key prep_key = new TDES_prep_key();

		/// <summary>
		/// The only constructor is private, so no outside code can create an instance.
		/// </summary>
		private UcryptClass()
		{
		}

		/// <summary>
		/// Makes a new generator for each byte and disposes it before returning.
		/// </summary>
		private static byte NextRandomByte()
		{
			byte[] buffer = new byte[1];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(buffer);
			}
			return buffer[0];
		}

		/// <summary>
		/// Fills the first eight bytes of block, which must hold at least eight. On the first call,
		/// eight random bytes become the key for prep_key. On every call, the buffer is
		/// DES-encrypted under prep_key, and each byte is then XORed with a fresh random byte
		/// before being copied out.
		/// </summary>
		public static void CrUtil_Get_random_block(ref byte[] block)
		{
			byte[] key = new byte[8]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				0,
				0
			};
			int i;
			if (initialized == 0)
			{
				for (i = 0; i < 8; i++)
				{
					key[i] = NextRandomByte();
				}
				DesBaseClass.DES_prepare_key(ref key, 0, ref prep_key);
				initialized = 1u;
			}
			DesBaseClass.DES_crypt(ref key, 0, ref prep_key, (uint)Hak2DefsClass.DES_ENCRYPT);
			for (i = 0; i < 8; i++)
			{
				key[i] ^= NextRandomByte();
				block[i] = key[i];
			}
		}

		/// <summary>
		/// Encrypts nof_blocks whole blocks in place. Each block is XORed with the IV (block 0) or
		/// with the block before it, which is already ciphertext. It is then DES-encrypted. data
		/// must hold at least nof_blocks*8 bytes.
		/// </summary>
		private void CrUtil_DES_encrypt_CBC(ref byte[] init_vect, ref byte[] data, uint nof_blocks, ref TDES_prep_key key)
		{
			for (int block = 0; (long)(ulong)nof_blocks > (long)block; block++)
			{
				int i;
				if (block == 0)
				{
					i = 0;
					while (i < 8)
					{
						data[block * 8 + i] ^= init_vect[i];
						i++;
					}
				}
				else
				{
					i = 0;
					while (i < 8)
					{
						data[block * 8 + i] ^= data[(block - 1) * 8 + i];
						i++;
					}
				}
				DesBaseClass.DES_crypt(ref data, block * 8, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
			}
		}

		/// <summary>
		/// Undoes the CBC encryption from the last block down. Going backwards means data[block-1]
		/// is still ciphertext when it is XORed into the decrypted block.
		/// </summary>
		private void CrUtil_DES_decrypt_CBC(ref byte[] init_vect, ref byte[] data, uint nof_blocks, ref TDES_prep_key key)
		{
			uint block = nof_blocks;
			while (block > 0)
			{
				block--;
				DesBaseClass.DES_crypt(ref data, (int)block * 8, ref key, (uint)Hak2DefsClass.DES_DECRYPT);
				uint i;
				if (block == 0)
				{
					i = 0u;
					while (i < 8)
					{
						data[(int)block * 8 + (int)i] ^= init_vect[(int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						data[(int)block * 8 + (int)i] ^= data[(int)(block - 1) * 8 + (int)i];
						i++;
					}
				}
			}
		}

		/// <summary>
		/// CFB with size in bytes, which need not be a multiple of 8. Each block is XORed with the
		/// encryption of the IV or of the previous ciphertext block. For example, size 20 gives
		/// fullBlocks 2, and bytes 16..19 are XORed with the first four bytes of the encrypted
		/// bytes 8..15.
		/// </summary>
		private void CrUtil_DES_encrypt_CFB(ref byte[] init_vect, ref byte[] data, uint size, ref TDES_prep_key key)
		{
			byte[] feedback = new byte[8];
			uint fullBlocks = size / 8u;
			for (uint block = 0u; block < fullBlocks; block++)
			{
				uint i;
				if (block != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(block - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < 8)
				{
					data[(int)block * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
			// The partial tail uses the last full ciphertext block, or the IV if size is under 8,
			// and XORs only size%8 bytes.
			if (size % 8 != 0)
			{
				uint i;
				if (fullBlocks != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(fullBlocks - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < size % 8)
				{
					data[(int)fullBlocks * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
		}

		/// <summary>
		/// Handles the tail first while the last full block is still ciphertext. It then decrypts
		/// full blocks from last to first, and each block's feedback is the previous block, not yet
		/// decrypted.
		/// </summary>
		private void CrUtil_DES_decrypt_CFB(ref byte[] init_vect, ref byte[] data, uint size, ref TDES_prep_key key)
		{
			byte[] feedback = new byte[8];
			uint fullBlocks = size / 8u;
			if (size % 8 != 0)
			{
				uint i;
				if (fullBlocks != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(fullBlocks - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < size % 8)
				{
					data[(int)fullBlocks * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
			for (uint step = 0u; step < fullBlocks; step++)
			{
				uint i;
				// The block being decrypted has index fullBlocks-1-step. Index 0 takes the IV.
				if (fullBlocks - 1 - step != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(fullBlocks - 1 - step - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < 8)
				{
					data[(int)(fullBlocks - 1 - step) * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
		}

		/// <summary>
		/// Same CFB layout as the single-DES encrypt, with DES3_EEE_crypt as the block function.
		/// </summary>
		private void CrUtil_DES3_EEE_encrypt_CFB(ref byte[] init_vect, ref byte[] data, uint size, ref TDES3_prep_key key)
		{
			byte[] feedback = new byte[8];
			uint fullBlocks = size / 8u;
			for (uint block = 0u; block < fullBlocks; block++)
			{
				uint i;
				if (block != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(block - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES3_EEE_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < 8)
				{
					data[(int)block * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
			if (size % 8 != 0)
			{
				uint i;
				if (fullBlocks != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(fullBlocks - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES3_EEE_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < size % 8)
				{
					data[(int)fullBlocks * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
		}

		/// <summary>
		/// Same reverse-order CFB decrypt as the single-DES version, using DES3_EEE_crypt for the
		/// feedback.
		/// </summary>
		private void CrUtil_DES3_EEE_decrypt_CFB(ref byte[] init_vect, ref byte[] data, uint size, ref TDES3_prep_key key)
		{
			byte[] feedback = new byte[8];
			uint fullBlocks = size / 8u;
			if (size % 8 != 0)
			{
				uint i;
				if (fullBlocks != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(fullBlocks - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES3_EEE_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < size % 8)
				{
					data[(int)fullBlocks * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
			for (uint step = 0u; step < fullBlocks; step++)
			{
				uint i;
				if (fullBlocks - 1 - step != 0)
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = data[(int)(fullBlocks - 1 - step - 1) * 8 + (int)i];
						i++;
					}
				}
				else
				{
					i = 0u;
					while (i < 8)
					{
						feedback[i] = init_vect[i];
						i++;
					}
				}
				DesBaseClass.DES3_EEE_crypt(ref feedback, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
				i = 0u;
				while (i < 8)
				{
					data[(int)(fullBlocks - 1 - step) * 8 + (int)i] ^= feedback[i];
					i++;
				}
			}
		}

		/// <summary>
		/// Builds an 8-byte signature in sign. Each data block is XORed in, with a single-DES
		/// encryption under key.Key1 before every block after the first. One triple-DES EEE
		/// encryption finishes it. For example, size 12 XORs bytes 0..7, encrypts with Key1, XORs
		/// bytes 8..11, then applies DES3.
		/// </summary>
		private void CrUtil_Sign_data_MM(ref byte[] data, uint size, ref TDES3_prep_key key, ref byte[] sign)
		{
			uint fullBlocks;
			for (uint i = 0u; i < 8; i++)
			{
				sign[i] = 0;
			}
			fullBlocks = size / 8u;
			uint block = 0u;
			while (block < fullBlocks)
			{
				if (block > 0)
				{
					DesBaseClass.DES_crypt(ref sign, 0, ref key.Key1, (uint)Hak2DefsClass.DES_ENCRYPT);
				}
				for (uint i = 0u; i < 8; i++)
				{
					sign[i] ^= data[(int)block * 8 + (int)i];
				}
				block++;
			}
			if (size % 8 != 0)
			{
				// size > 8 here means at least one full block was absorbed, so the chaining
				// encryption runs. For size under 8, the tail is XORed straight into the zeroed
				// signature.
				if (size > 8)
				{
					DesBaseClass.DES_crypt(ref sign, 0, ref key.Key1, (uint)Hak2DefsClass.DES_ENCRYPT);
				}
				for (uint i = 0u; i < size % 8; i++)
				{
					sign[i] ^= data[(int)fullBlocks * 8 + (int)i];
				}
			}
			DesBaseClass.DES3_EEE_crypt(ref sign, 0, ref key, (uint)Hak2DefsClass.DES_ENCRYPT);
		}
	}
}
