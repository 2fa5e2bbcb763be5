/*
 * Declares Okno, an internal class in Brivalin with no members.
 */
namespace Brivalin
{
    class Okno
    {
    }
}
