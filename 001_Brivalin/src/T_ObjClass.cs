/*
 * Holds a text with an integer id; ToString yields the text alone, hiding the id.
 */
namespace Brivalin;

public class T_ObjClass {
	private string text;
	private int nID;

	public T_ObjClass(string s, int id) {
		this.text = s;
		this.nID = id;
	}

	public override string ToString() {
		return text;
	}

	public int getID() {
		return nID;
	}

	public string getText() {
		return text;
	}
}
