/*
 * Describes one action bound to a key: an operation code from Tprojekt.TYP_FUN and its argument,
 * with a project reference used only to render names in ToString.
 */
namespace DaldaVo
{
	public class Tfunkcja
	{
		public int funkcja;
		public int argument;

		/// <summary>
		/// Must be set through SetProjekt before ToString can resolve names.
		/// </summary>
		Tprojekt projekt;

		public Tfunkcja()
		{
			funkcja=(int)Tprojekt.TYP_FUN.FUN_NOP;
			argument =-1;
			projekt=null;
		}

		public void SetProjekt(Tprojekt p)
		{
			projekt = p;
		}

		public override string ToString()
		{
			string retStr ="zła funkcja";
			if (projekt == null)
				return "błąd. brak projektu";
			
			try
			{
				switch (funkcja)
				{
					case (int)Tprojekt.TYP_FUN.FUN_OBR:
						// For FUN_OBR the argument is an image ID; every other operation treats it
						// as a point ID.
						retStr="obraz ("+projekt.GetObrazNameFromID(argument)+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_OBR_PKT:
						retStr="obraz wg punktu ("+projekt.GetPktFromID(argument).Nazwa+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_CLR:
						retStr="zeruj punkt ("+projekt.GetPktFromID(argument).Nazwa+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_DEC:
						retStr="zmniejsz punkt o 1 ("+projekt.GetPktFromID(argument).Nazwa+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_INC:
						retStr="zwiększ punkt o 1 ("+projekt.GetPktFromID(argument).Nazwa+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_NEG:
						retStr="neguj punkt ("+projekt.GetPktFromID(argument).Nazwa+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_SET:
						retStr="ustaw punkt = 1 ("+projekt.GetPktFromID(argument).Nazwa+")";
						break;
					case (int)Tprojekt.TYP_FUN.FUN_NOP:
						retStr="nic nie rób";
						break;

				}
			}
			catch
			{
				// Any exception while building the text, such as from an ID lookup, yields this
				// placeholder.
				retStr = "?????";
			}
			return (retStr);
		}

		public bool PktInUse(int id)
		{
			// Image functions are skipped because their argument is not a point ID.
			if (funkcja == (int)Tprojekt.TYP_FUN.FUN_OBR)
				return false;

			if (id == argument)
				return true;
			
			return false;
		}

	}
}
