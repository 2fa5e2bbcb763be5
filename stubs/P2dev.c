/* Stand-in for the native driver of the hardware key (dongle), P2dev.dll, that DaldaVo's
   TkluczClass asks with KeyLogin(). The key is a device that is not here: this stand-in
   always refuses (returns 0, false), so Open, Save and Compile stop at
   "Brak klucza. Praca w trybie DEMO". Built with gcc as libP2dev.so by DaldaVo.csproj. */
int KeyLogin(void)
{
	return 0;
}
