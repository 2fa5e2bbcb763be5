using System;
using System.Runtime.InteropServices;

namespace DaldaVo
{
	/// <summary>
	/// Summary description for TkluczClass.
	/// </summary>
	public class TkluczClass
	{
		public TkluczClass()
		{
			/* nic nie rób.
			 */
		}

		[DllImport("P2dev.dll", CallingConvention=CallingConvention.StdCall)]
		public static extern bool KeyLogin();

		/// <summary>
		/// Login succeeds only when the native KeyLogin call in P2dev.dll returns true.
		/// </summary>
		public Boolean Login()
		{
			if (KeyLogin()==true)
				return true;

			return false;
		}
	}
}
