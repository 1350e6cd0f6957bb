// The Player's commands: what a person does to the running program (press, send, tap, wait, show, quit).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Commands
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Runs one command line; false when the Player should quit.
		public static bool Execute(string line, TextWriter o)
		{
			string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0 || p[0].StartsWith("#"))
				return true;
			switch (p[0])
			{
				case "quit":
					return false;
				case "wait":
					Engine.Run(float.Parse(p[1], CultureInfo.InvariantCulture));
					break;
				case "show":
					Show(o);
					break;
				case "press":
					Press(p[1], p[2], p.Length > 3 ? string.Join(" ", p.Skip(3)) : null, o);
					break;
				case "send":
					Send(p[1], p[2], p.Length > 3 ? p[3] : null, o);
					break;
				case "tap":
					Engine.Tap(new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0));
					Engine.Frame();
					break;
				default:
					o.WriteLine("unknown command: " + p[0] + " (press BUTTON Type.Method [arg] | send OBJECT Message [arg] | tap X Y | wait SECONDS | show | quit)");
					break;
			}
			return true;
		}

		// What the screen shows: the scene and the texts of the active labels.
		public static void Show(TextWriter o)
		{
			o.WriteLine("[scene " + Application.loadedLevelName + "]");
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (UILabel l in go.GetComponents<UILabel>())
					if (l.enabled && !string.IsNullOrEmpty(l.text))
						o.WriteLine("  " + go.name + ": " + l.text);
				foreach (TextMesh t in go.GetComponents<TextMesh>())
					if (!string.IsNullOrEmpty(t.text))
						o.WriteLine("  " + go.name + ": " + t.text);
			}
		}

		// As NGUI does: UIButton.current is the pressed button while the method its inspector wiring names runs on the target.
		public static void Press(string button, string target, string arg, TextWriter o)
		{
			int dot = target.LastIndexOf('.');
			string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
			MonoBehaviour receiver = Active().SelectMany(g => g.GetComponents<MonoBehaviour>())
				.FirstOrDefault(m => m != null && m.enabled && IsA(m.GetType(), typeName));
			if (receiver == null)
			{
				o.WriteLine("no active " + typeName + " in scene " + Application.loadedLevelName);
				return;
			}
			GameObject btn = Active().FirstOrDefault(g => g.name == button);
			if (btn == null)
			{
				o.WriteLine("no button " + button + " on the screen");
				return;
			}
			UIButton b = btn.GetComponents<UIButton>().FirstOrDefault();
			Collider col = btn.GetComponents<Collider>().FirstOrDefault();
			if ((b != null && !b.enabled) || (col != null && !col.enabled))
			{
				o.WriteLine("button " + button + " is disabled");
				return;
			}
			UIButton.current = b != null ? b : btn.AddComponent<UIButton>();
			try
			{
				Call(receiver, method, arg);
			}
			finally
			{
				UIButton.current = null;
			}
			Engine.Frame();
		}

		// As a collider or a script would: a message to a named active object.
		public static void Send(string name, string message, string arg, TextWriter o)
		{
			GameObject go = GameObject.Find(name);
			if (go == null)
			{
				o.WriteLine("no active object " + name);
				return;
			}
			if (arg == null)
				go.SendMessage(message);
			else
				go.SendMessage(message, Parse(arg));
			Engine.Frame();
		}

		static GameObject[] Active()
		{
			return Engine.AllObjects().Where(g => g.activeInHierarchy).ToArray();
		}

		static bool IsA(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
				if (t.Name == name)
					return true;
			return false;
		}

		static void Call(MonoBehaviour m, string method, string arg)
		{
			for (Type t = m.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo mi = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (mi == null)
					continue;
				object r = mi.Invoke(m, arg == null ? null : new object[] { Convert.ChangeType(Parse(arg), mi.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
				if (r is System.Collections.IEnumerator e)
					m.StartCoroutine(e);
				return;
			}
			throw new MissingMethodException(m.GetType().Name, method);
		}

		static object Parse(string s)
		{
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
				return i;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
				return f;
			if (bool.TryParse(s, out bool b))
				return b;
			return s;
		}
	}
}
