// Stand-in for the hardware key (dongle) driver that Form1 asks with Hak2Class.Login().
// The key is a device that is not here: this stand-in always refuses, so Brivalin runs in
// demo mode and Save, Save as, Compile and Download stop at the demo message.
namespace Brivalin
{
    public static class Hak2Class
    {
        /// <summary>
        /// Asks the key for a login. Always 0: no key.
        /// </summary>
        public static int Login()
        {
            return 0;
        }
    }
}
