/*
 * Reads and writes newline-terminated character strings on binary streams.
 */
using System.IO;

namespace Brivalin
{
	internal class Tav_tools
	{
		public static string readString(System.IO.BinaryReader r)
		{
		string wynik = "";
		char z;
		char z_old = (char)0;
		while(true)
		{
		z = r.ReadChar();
		// A '\n' right after '\r' is kept and reading goes on; only a lone '\n' ends the string,
		// and other characters below 32 are dropped.
		if (z == '\n' && z_old != '\r')
		{
		break;
		}
		z_old = z;
		if((z >= 32) || (z == (char)13) || (z == '\n'))
		{
		wynik += z;
		}
		}
		return wynik;
		}

		public static string readStringIni(System.IO.BinaryReader r)
		{
		string wynik = "";
		char z;
		while(true)
		{
		z = r.ReadChar();
		// Here any '\n' ends the string and is not kept.
		if (z == '\n')
		{
		break;
		}
		if((z >= 32) || (z == (char)13))
		{
		wynik += z;
		}
		}
		return wynik;
		}

		public static void writeString(System.IO.BinaryWriter w, string str)
		{
		if(str== null)
		{
		str = "cos tu powinno byc";
		}
		char[] chars;
		chars = str.ToCharArray();
		foreach (char ch in chars)
		{
			w.Write(ch);
		}
		// Byte 10 ends the string.
		w.Write((byte)10);
		}
	}
}
