namespace DaldaVo
{
	/// <summary>
	/// Screen kinds of the project types whose screens have only the Esc key: every
	/// Tprojekt.TYP_PROJEKTU except PT_S20, which alone has F1-F4 (see TobrazPage.UpdateButtons).
	/// </summary>
	public static class Twys
	{
		public enum standType
		{
			stdObr = (int)Tprojekt.TYP_PROJEKTU.PT_RX910,
			stdInit = (int)Tprojekt.TYP_PROJEKTU.PT_RX_TERMINAL,
			stdQuit = (int)Tprojekt.TYP_PROJEKTU.PT_S20_2L
		};
	}
}
