namespace DaldaVo
{
	/// <summary>
	/// Summary description for Titem.
	/// </summary>
	public class Titem
	{
		public int id;
		public string tekst;
		public Titem()
		{
		}
		public override string ToString()
		{
			return tekst;
		}
	}
}
