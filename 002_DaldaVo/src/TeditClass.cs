/*
 * A RichTextBox subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace DaldaVo
{
	public class TeditClass: RichTextBox
	{
		 public TeditClass()
		 {
		 }
	}
}
