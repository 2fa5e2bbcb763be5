using System.Drawing;
namespace Brivalin
{
	/// <summary>
	/// Abstrakcja dla elementów na arkuszu - bloki i druty.
	/// </summary>
	public class Tav_Element
	{
		/// <summary>
		/// Metoda sprawdza czy dany punkt ekranowy leży w ranach powierzchni elementu.
		/// </summary>
		/// <param name="x">Współrzędna X punktu</param>
		/// <param name="y">Współrzędna Y punktu</param>
		/// <returns>Zwraca wynik sprawdzenia</returns>
		public virtual int Check(int x,int y)
		{
			return 0;
		}//metoda

		/// <summary>
		/// Stera procesem rysowania obiektu.
		/// </summary>
		/// <param name="graphic">Strumień do zapisu</param>
		/// <param name="kolor">Kolor do rysowania</param>
		/// <param name="bazaX">wektor przesunięcia do dołu</param>
		/// <param name="bazaY">wektor przesunięcia w prawo</param>
		/// <param name="zoom">wartość zoom >1 wyświetlanie zmniejszone, zoom<1 wyświetlanie zwiększone</param>
		public virtual void rysuj(ref Graphics graphic,Color kolor,int bazaX,int bazaY,int zoom)
		{

		}//metoda

	}//class
}//namespace
