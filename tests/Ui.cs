using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Answers the modal dialogs and message boxes that a job opens, as a user would: a timer finds
/// the open form, lets the test fill it, and closes it with a DialogResult. Also reaches the
/// programs' private menu items, fields and handlers.
/// </summary>
static class Ui
{
	class Answer
	{
		public string name;
		public DialogResult result;
		public Action<Form> act;
	}

	static readonly Queue<Answer> answers = new Queue<Answer>();
	static Timer timer;

	/// <summary>Texts of the message boxes answered so far (caption and text).</summary>
	public static readonly List<string> Messages = new List<string>();

	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	/// <summary>
	/// Queues an answer for the next modal form whose class name or caption is name ("MessageBox"
	/// for a message box): act fills it, then it is closed with result.
	/// </summary>
	public static void On(string name, DialogResult result, Action<Form> act = null)
	{
		answers.Enqueue(new Answer { name = name, result = result, act = act });
		if (timer == null)
		{
			timer = new Timer();
			timer.Interval = 50;
			timer.Tick += Tick;
		}
		timer.Start();
	}

	/// <summary>Drops the answers that were not used and the messages seen.</summary>
	public static void Reset()
	{
		answers.Clear();
		Messages.Clear();
	}

	public static int Pending
	{
		get { return answers.Count; }
	}

	static void Tick(object sender, EventArgs e)
	{
		if (answers.Count == 0)
		{
			timer.Stop();
			return;
		}
		Answer a = answers.Peek();
		foreach (Form f in new ArrayList(Application.OpenForms))
		{
			if (!f.Visible || !f.Modal)
				continue;
			string type = f.GetType().Name;
			if (type == "MessageBoxForm")
				type = "MessageBox";
			if (type != a.name && f.Text != a.name)
				continue;
			answers.Dequeue();
			if (type == "MessageBox")
				Messages.Add(f.Text + ": " + Get<string>(f, "msgbox_text"));
			if (a.act != null)
				a.act(f);
			f.DialogResult = a.result;
			return;
		}
	}

	public static T Get<T>(object o, string name)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, All);
			if (f != null)
				return (T)f.GetValue(o);
			PropertyInfo p = t.GetProperty(name, All);
			if (p != null)
				return (T)p.GetValue(o, null);
		}
		throw new MissingMemberException(o.GetType().Name, name);
	}

	public static void Set(object o, string name, object value)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, All);
			if (f != null)
			{
				f.SetValue(o, value);
				return;
			}
		}
		throw new MissingMemberException(o.GetType().Name, name);
	}

	public static object Call(object o, string method, params object[] args)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(All))
			{
				if (m.Name == method && m.GetParameters().Length == args.Length)
					return m.Invoke(o, args);
			}
		}
		throw new MissingMethodException(o.GetType().Name, method);
	}

	/// <summary>Clicks a menu item, toolbar button or button held in a field of the form.</summary>
	public static void Click(object form, string item)
	{
		object o = Get<object>(form, item);
		if (o is ToolStripItem)
			((ToolStripItem)o).PerformClick();
		else if (o is MenuItem)
			((MenuItem)o).PerformClick();
		else
			((Button)o).PerformClick();
	}

	/// <summary>
	/// Answers the next file dialog d as a user does: goes to the file's folder, types the name
	/// into the file name box and presses the open/save button.
	/// </summary>
	public static void OdpowiedzPlik(FileDialog d, string path)
	{
		On("DialogForm", DialogResult.None, w =>
		{
			Call(Get<object>(d, "mwfFileView"), "ChangeDirectory", null, System.IO.Path.GetDirectoryName(path));
			Get<ComboBox>(d, "fileNameComboBox").Text = System.IO.Path.GetFileName(path);
			w.BeginInvoke((Action)(() => Get<Button>(d, "openSaveButton").PerformClick()));
		});
	}

	/// <summary>Lets the message loop run (paints, timers) for a moment.</summary>
	public static void Pump(int ms = 100)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
	}
}
