using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Swallows left mouse button down, up and double-click messages (0x201 to 0x203) for the whole
	/// application.
	/// </summary>
	public class Hak2Class : IMessageFilter
	{
		public Hak2Class()
		{
		}

		public bool PreFilterMessage(ref Message m)
		{
		if (( m.Msg >= 0x201)&&(m.Msg <= 0x203)) 
		{
			return true;
				//Event handled, no need to pass to the obj base
				}
			return false;
		}
 
	}
}
