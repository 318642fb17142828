// Stands in for the player's screen and fingers: the typed-command host. It runs the player loop and
// reads commands, one a line (send, type, key, wait, show, quit; '#' starts a comment), delivering
// UI events as NGUI would and printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Host
	{
		static Dictionary<Type, MemberInfo> s_dicText = new Dictionary<Type, MemberInfo>();

		// the object that the last send clicked (where UICamera.lastHit lands)
		public static GameObject lastTarget;

		// runs a first frame, then the commands until quit, the end of input or the game's own quit;
		// fnPanel names the current panel, fnCtrls gives the controls (the active ones are shown)
		public static void Run(TextReader input, Func<string> fnPanel, Func<IEnumerable<Component>> fnCtrls)
		{
			PlayerLoop.RunFrame();
			string szLine;
			while (!PlayerLoop.hasQuit && (szLine = input.ReadLine()) != null)
			{
				szLine = szLine.Trim();
				if (szLine.Length == 0 || szLine[0] == '#')
					continue;
				string szRest;
				string szCmd = Cut(szLine, out szRest);
				if (szCmd == "quit")
					return;
				if (szCmd == "send")
					Send(szRest);
				else if (szCmd == "type")
					TypeText(szRest);
				else if (szCmd == "key")
					Key(szRest);
				else if (szCmd == "wait")
					Wait(szRest);
				else if (szCmd == "show")
					Show(fnPanel, fnCtrls);
				else
					Fail("unknown command '" + szCmd + "'");
			}
		}

		// the first word of the text, and the rest without its leading blanks
		static string Cut(string szText, out string szRest)
		{
			int i = 0;
			while (i < szText.Length && !char.IsWhiteSpace(szText[i]))
				i++;
			szRest = szText.Substring(i).TrimStart();
			return szText.Substring(0, i);
		}

		static void Fail(string szMsg)
		{
			Console.Out.WriteLine("host error: " + szMsg);
		}

		#region commands
		// send <object> <method> [argument]: delivered in a frame's Update, as a button's event
		static void Send(string szArgs)
		{
			string szMethod, szArg;
			string szObj = Cut(szArgs, out szMethod);
			szMethod = Cut(szMethod, out szArg);
			if (szMethod.Length == 0)
			{
				Fail("usage: send <object> <method> [argument]");
				return;
			}
			GameObject go = FindObject(szObj);
			if (go == null)
				return;
			int iArg;
			lastTarget = go;
			PlayerLoop.RunFrame(() => {
				if (szArg.Length == 0)
					go.SendMessage(szMethod);
				else if (int.TryParse(szArg, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out iArg))
					go.SendMessage(szMethod, iArg);
				else
					go.SendMessage(szMethod, szArg);
			});
		}

		// type <object> <text>: the UIInput's value (a UISlider's: 0 to 1; a UIPopupList's item by index or text), then a frame
		static void TypeText(string szArgs)
		{
			string szText;
			string szObj = Cut(szArgs, out szText);
			GameObject go = FindObject(szObj);
			if (go == null)
				return;
			foreach (Component c in go.m_listComponent)
			{
				// a slider (NGUI's UISlider): its value from 0 to 1
				PropertyInfo piSlider = c.GetType().Name == "UISlider" ? c.GetType().GetProperty("value") : null;
				float fValue;
				if (piSlider != null && float.TryParse(szText, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
				{
					piSlider.SetValue(c, fValue);
					PlayerLoop.RunFrame();
					return;
				}
				// a popup list (NGUI's UIPopupList): the item chosen by its index in items or its text (as shown, without
				// NGUI's colour codes); its onChange runs
				if (c.GetType().Name == "UIPopupList")
				{
					System.Collections.IList listItems = (System.Collections.IList)c.GetType().GetField("items").GetValue(c);
					int iItem;
					string szItem = null;
					if (int.TryParse(szText, NumberStyles.None, CultureInfo.InvariantCulture, out iItem) && iItem < listItems.Count)
						szItem = (string)listItems[iItem];
					foreach (string sz in listItems)
					{
						if (szItem == null && (sz == szText || Regex.Replace(sz, @"\[([0-9A-Fa-f]{6}|-)\]", "") == szText))
							szItem = sz;
					}
					if (szItem == null)
					{
						Fail("object '" + szObj + "' has no item '" + szText + "'");
						return;
					}
					c.GetType().GetProperty("selection").SetValue(c, szItem);
					PlayerLoop.RunFrame();
					return;
				}
				MemberInfo mi = TextMember(c.GetType());
				if (mi != null && mi.Name == "value")
				{
					SetMember(c, mi, szText);
					PlayerLoop.RunFrame();
					return;
				}
			}
			Fail("object '" + szObj + "' has no UIInput, UISlider or UIPopupList");
		}

		// key <KeyCode>: down for one frame
		static void Key(string szArgs)
		{
			KeyCode key;
			if (!Enum.TryParse<KeyCode>(szArgs, true, out key) || !Enum.IsDefined(typeof(KeyCode), key) || key == KeyCode.None)
			{
				Fail("unknown key '" + szArgs + "'");
				return;
			}
			Input.PressKey(key);
			PlayerLoop.RunFrame();
		}

		// wait <seconds>: frames for that much game time (one at least)
		static void Wait(string szArgs)
		{
			float fSeconds;
			if (!float.TryParse(szArgs, NumberStyles.Float, CultureInfo.InvariantCulture, out fSeconds) || fSeconds < 0f)
			{
				Fail("wait needs seconds, not '" + szArgs + "'");
				return;
			}
			PlayerLoop.RunSeconds(fSeconds);
		}

		// show: the panel, the active controls, then every active UILabel and UIInput with its text
		static void Show(Func<string> fnPanel, Func<IEnumerable<Component>> fnCtrls)
		{
			string szPanel = fnPanel();
			Console.Out.WriteLine("panel " + (szPanel ?? "none"));
			foreach (Component c in fnCtrls())
			{
				if (c != null && c.gameObject.activeInHierarchy)
					Console.Out.WriteLine("ctrl " + c.GetType().Name);
			}
			foreach (GameObject go in PlayerLoop.s_listRoot.ToArray())
				ShowTree(go, go.name);
		}

		static void ShowTree(GameObject go, string szPath)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.m_listComponent)
			{
				MemberInfo mi = TextMember(c.GetType());
				Behaviour bh = c as Behaviour;
				if (mi == null || (bh != null && !bh.m_bEnabled))
					continue;
				string szText = GetMember(c, mi) ?? "";
				szText = szText.Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
				Console.Out.WriteLine(szPath + " = " + szText);
			}
			foreach (Transform tr in go.transform.m_listChild.ToArray())
				ShowTree(tr.gameObject, szPath + "/" + tr.name);
		}
		#endregion

		#region objects and texts
		// by name anywhere or by path ("A/B/C" from a root, or its last part "B/C"; "/A/B" from a root
		// only), among the active objects, as a touch can only reach those
		static GameObject FindObject(string szName)
		{
			GameObject go = null;
			if (szName.Length > 0)
			{
				foreach (GameObject goRoot in PlayerLoop.s_listRoot.ToArray())
				{
					go = FindTree(goRoot, goRoot.name, szName, true);
					if (go != null)
						return go;
				}
				foreach (GameObject goRoot in PlayerLoop.s_listRoot.ToArray())
				{
					go = FindTree(goRoot, goRoot.name, szName, false);
					if (go != null)
						break;
				}
			}
			Fail(go != null ? "object '" + szName + "' is not active" : "no object '" + szName + "'");
			return null;
		}

		static GameObject FindTree(GameObject go, string szPath, string szName, bool bActiveOnly)
		{
			if (bActiveOnly && !go.activeInHierarchy)
				return null;
			if (szName[0] == '/' ? szPath == szName.Substring(1) : szPath == szName || szPath.EndsWith("/" + szName, StringComparison.Ordinal))
				return go;
			foreach (Transform tr in go.transform.m_listChild)
			{
				GameObject goFound = FindTree(tr.gameObject, szPath + "/" + tr.name, szName, bActiveOnly);
				if (goFound != null)
					return goFound;
			}
			return null;
		}

		// NGUI's UILabel shows its "text", UIInput its "value"; other components show nothing
		static MemberInfo TextMember(Type type)
		{
			MemberInfo mi;
			if (s_dicText.TryGetValue(type, out mi))
				return mi;
			for (Type t = type; t != null && mi == null; t = t.BaseType)
			{
				string szMember = t.Name == "UILabel" ? "text" : t.Name == "UIInput" ? "value" : null;
				if (szMember == null)
					continue;
				mi = type.GetProperty(szMember, BindingFlags.Instance | BindingFlags.Public);
				if (mi == null)
					mi = type.GetField(szMember, BindingFlags.Instance | BindingFlags.Public);
			}
			s_dicText[type] = mi;
			return mi;
		}

		static string GetMember(Component c, MemberInfo mi)
		{
			PropertyInfo pi = mi as PropertyInfo;
			object o = pi != null ? pi.GetValue(c) : ((FieldInfo)mi).GetValue(c);
			return o == null ? null : o.ToString();
		}

		static void SetMember(Component c, MemberInfo mi, string szText)
		{
			try
			{
				PropertyInfo pi = mi as PropertyInfo;
				if (pi != null)
					pi.SetValue(c, szText);
				else
					((FieldInfo)mi).SetValue(c, szText);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}
		#endregion
	}
}
