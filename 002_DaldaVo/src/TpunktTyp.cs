namespace DaldaVo
{
	/// <summary>
	/// Point types stored in Tpunkt.typ, in the order of Tpunkt.formaty and of the import type
	/// codes: bit inputs, flags, analog inputs, registers.
	/// </summary>
	public enum TpunktTyp { tWE = 0, tWY = 1, tWYin = 2, tPARint = 3 };
}
