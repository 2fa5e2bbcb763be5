using System;

namespace DaldaVo
{
	/// <summary>
	/// Summary description for Xexception.
	/// </summary>
	public class Xexception : Exception
	{
		private string text;
		public Xexception(String str) : base(str)
		{
			text=str;
		}

		/// <summary>
		/// Returns only the message text given to the constructor.
		/// </summary>
		public override string ToString()
		{
			return text;
		}
	}
}
