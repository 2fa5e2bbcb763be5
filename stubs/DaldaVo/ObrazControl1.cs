// Stand-in for the dot editor control of an outside library (namespace ObrazCtrl) that is not
// here. It edits one special character of the terminal: 8 row bytes, bits 0x10..0x01 being
// columns 0..4, the layout TobrazPage.makeBitmap reads. A mouse click toggles a dot; the owner
// reads the glyph back with GetZnak.
using System.Drawing;
using System.Windows.Forms;

namespace ObrazCtrl
{
	/// <summary>
	/// Editor of one 5x8 special character: a caption "Znak nr" above a grid of dots.
	/// </summary>
	public class ObrazControl1 : UserControl
	{
		private const int wysokoscOpisu = 20;
		private byte[] znak = new byte[8];
		private string opis = "";

		public ObrazControl1()
		{
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Sets the caption to "Znak nr".
		/// </summary>
		public void SetLabel(int nr)
		{
			opis = "Znak " + nr.ToString();
			Invalidate();
		}

		/// <summary>
		/// Takes rows 0..cnt-1 of the glyph from buf[index], buf[index+1], ...
		/// </summary>
		public void SetZnak(byte[] buf, int index, int cnt)
		{
			for (int i = 0; i < cnt && i < 8; i++)
			{
				znak[i] = buf[index + i];
			}
		}

		/// <summary>
		/// Writes rows 0..cnt-1 of the glyph into buf[index], buf[index+1], ...
		/// </summary>
		public void GetZnak(byte[] buf, int index, int cnt)
		{
			for (int i = 0; i < cnt && i < 8; i++)
			{
				buf[index + i] = znak[i];
			}
		}

		public void redraw()
		{
			Invalidate();
		}

		/// <summary>
		/// Side of one dot: the largest square that fits 5 across and 8 down under the caption.
		/// </summary>
		private int Pole()
		{
			return System.Math.Max(1, System.Math.Min(ClientSize.Width / 5, (ClientSize.Height - wysokoscOpisu) / 8));
		}

		private Point Poczatek()
		{
			int p = Pole();
			return new Point((ClientSize.Width - 5 * p) / 2, wysokoscOpisu + (ClientSize.Height - wysokoscOpisu - 8 * p) / 2);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawString(opis, Font, Brushes.Black, 0, 2);
			int p = Pole();
			Point p0 = Poczatek();
			for (int w = 0; w < 8; w++)
			{
				for (int k = 0; k < 5; k++)
				{
					Rectangle r = new Rectangle(p0.X + k * p, p0.Y + w * p, p, p);
					e.Graphics.FillRectangle((znak[w] & (0x10 >> k)) != 0 ? Brushes.Black : Brushes.White, r);
					e.Graphics.DrawRectangle(Pens.Gray, r);
				}
			}
		}

		/// <summary>
		/// A click on a dot toggles it.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int p = Pole();
			Point p0 = Poczatek();
			if (e.X < p0.X || e.Y < p0.Y)
			{
				return;
			}
			int k = (e.X - p0.X) / p;
			int w = (e.Y - p0.Y) / p;
			if (k < 5 && w < 8)
			{
				znak[w] ^= (byte)(0x10 >> k);
				Invalidate();
			}
		}
	}
}
