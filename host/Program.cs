// The start of the game with no device: loads the first scene, runs frames, and turns each typed line into
// what NGUI or the device would deliver, then prints the screen (the active views with their labels' text
// and sprites' names) and the exceptions the game threw meanwhile.
//   tap <object> <handler> [arg]   a tap: the handler sent to the named shown object (arg: an object's name or a string),
//                                  only while a button that sends it is shown (GameScenes.Buttons); never one of the
//                                  handlers that only the platform, the server or the game itself calls
//   type <object> <text>           the keyboard's text put into the named shown text input, as an NGUI input does
//   back                           the Android back key
//   wait <seconds>                 time passing
//   hit <name>                     the running player touching an object of that name (not while time stands)
//   screen                         print the screen
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
	// Game time runs at most this many times faster than the clock, so the server's replies come in
	// about when a device would see them.
	const float Speed = 4f;

	static int sExceptionsShown;

	// The handlers that only the platform calls: the callbacks that src/ hands to UnityCallAndroid and the iOS
	// side, the editor's pay, the channel and the Huawei bill check. No player can tap them.
	static readonly string[] PlatformHandlers = { "androidPaySuccess", "iphonePaySuccess", "iphoneGiveAwards", "sendTo360Order",
		"sendToCheck360Order", "sendToCheckIOSOrder", "editorPaySuccess", "setAppChannel", "checkHuaweiOrder", "cancelIOSPay", "addIOSPayLoading" };

	// The game's grant helpers, by view type: what src/ calls only after a payment, a server reply or a spin.
	static readonly string[] GrantHelpers = { "MHUIChooseView.buySuccess", "MHUIChooseView.fullLevel", "MHUIIntensifyView.paySuccess",
		"MHUILuckTurnTableView.startTurn", "MHUILuckTurnTableView.startTurnFree", "MHUILuckTurnTableView.draw6Rewards",
		"MHUILuckTurnTableView.getReword", "MHUILuckTurnTableView.give6Reward", "MHUISignItem.giveReward",
		"MHUIMailSystemItem.giveAward", "MHUIRankListAwardItem.giveAward" };

	public static int Main()
	{
		GameScenes.Register();
		Application.LoadLevel(0);
		Run(5f);   // splash, movie on first launch, first screen
		PrintScreen();
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
			Command(line);
		if (PlayerLoop.QuitRequested) Console.WriteLine("(the game quit)");
		return 0;
	}

	// One typed line: what it does, then the game time it lets pass and the screen.
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		Console.WriteLine("> " + line.Trim());
		float seconds = 1f;
		if (words[0] == "tap" && words.Length >= 3) Tap(words[1], words[2], words.Length > 3 ? words[3] : null);
		else if (words[0] == "type" && words.Length >= 3) TypeText(words[1], string.Join(" ", words.Skip(2)));
		else if (words[0] == "back") Input.PressKey(KeyCode.Escape);
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) { }
		else if (words[0] == "hit" && words.Length == 2) Hit(words[1]);
		else if (words[0] == "screen") seconds = 0f;
		else { Console.WriteLine("? tap <object> <handler> [arg] | type <object> <text> | back | wait <seconds> | hit <name> | screen"); return; }
		Run(seconds);
		PrintScreen();
	}

	static void Run(float seconds)
	{
		int frames = Mathf.CeilToInt(seconds / PlayerLoop.FrameTime - 1e-4f);
		for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++)
		{
			PlayerLoop.RunFrame();
			Thread.Sleep((int)(PlayerLoop.FrameTime * 1000f / Speed));
		}
	}

	// The shown scene object of that name: a player touches only what is on the screen.
	static GameObject Find(string name)
	{
		return PlayerLoop.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	static void Tap(string name, string handler, string arg)
	{
		if (PlatformHandlers.Any(handler.StartsWith)) { Console.WriteLine("! " + handler + " comes from the platform, not from a tap"); return; }
		if (handler.StartsWith("receiveFrom")) { Console.WriteLine("! " + handler + " is the server's reply, not a tap"); return; }
		GameObject target = Find(name);
		if (target == null) { Console.WriteLine("! no object " + name); return; }
		foreach (Component view in target.GetComponents(typeof(MonoBehaviour)))
		{
			string key = view.GetType().Name + "." + handler;
			string[] buttons;
			if (GrantHelpers.Contains(key)) { Console.WriteLine("! " + handler + " is the game's own call, not a tap"); return; }
			if (GameScenes.Buttons.TryGetValue(key, out buttons) && !buttons.Any(b => Shown(Held(view, b))))
			{
				Console.WriteLine("! no object " + buttons[0]);
				return;
			}
		}
		if (arg == null) { target.SendMessage(handler); return; }
		Type type = target.GetComponents(typeof(MonoBehaviour)).SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(m => m.Name == handler && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
		GameObject named = Find(arg);
		if (named == null && type == typeof(GameObject)) { Console.WriteLine("! no object " + arg); return; }
		object value = arg;
		if (named != null && type != typeof(string)) value = named;
		else if (type != null && type.IsPrimitive) value = Convert.ChangeType(arg, type);
		target.SendMessage(handler, value);
	}

	// The object that a view's field holds: a game object, or a component's.
	static GameObject Held(Component view, string field)
	{
		object value = view.GetType().GetField(field).GetValue(view);
		Component c = value as Component;
		return c != null ? c.gameObject : value as GameObject;
	}

	static bool Shown(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	// The keyboard's text in a shown text input's label, as NGUI's input puts it there.
	static void TypeText(string name, string text)
	{
		GameObject target = Find(name);
		bool input = target != null && Ancestors(target).SelectMany(a => a.GetComponents(typeof(MonoBehaviour)))
			.Any(view => GameScenes.TextInputs.Any(i => i.StartsWith(view.GetType().Name + ".") && Held(view, i.Substring(i.IndexOf('.') + 1)) == target));
		if (!input) { Console.WriteLine("! no input " + name); return; }
		target.GetComponent<UILabel>().text = text;
	}

	// The engine's report of the runner entering a trigger: a scene object of that name with a collider,
	// else one made for the touch, tagged with the name (Coin, Obstacle, Enemy, Bomb or a pickup's type).
	static void Hit(string name)
	{
		if (Time.timeScale == 0f) { Console.WriteLine("! time stands: the run touches nothing"); return; }
		GameObject other = Find(name);
		bool made = other == null || other.GetComponent(typeof(Collider)) == null;
		if (made)
		{
			other = new GameObject(name, typeof(BoxCollider));
			other.tag = name;
		}
		if (GamePlayer.SharedInstance != null) GamePlayer.SharedInstance.OnTriggerEnter(other.GetComponent<Collider>());
		if (made) UnityEngine.Object.Destroy(other);
	}

	// One line per active view: a game object of the UI (an MHGameObject, or a child of MHUIManager), or a
	// scene root with widgets (the first screen); rows and sub-views print with their view.
	static void PrintScreen()
	{
		StringBuilder sb = new StringBuilder("[" + Application.loadedLevelName + "]\n");
		foreach (GameObject go in PlayerLoop.SceneObjects.ToList())
		{
			if (!go.activeInHierarchy || !IsView(go) || Ancestors(go).Any(IsView)) continue;
			List<string> shown = new List<string>();
			Widgets(go.transform, go.transform, shown);
			if (go.GetComponent(typeof(MHGameObject)) == null && go.GetComponentsInChildren(typeof(UIWidget), true).Length == 0) continue;
			sb.Append("  ").Append(go.name).Append(": ").Append(string.Join(" | ", shown)).Append('\n');
		}
		for (; sExceptionsShown < PlayerLoop.Exceptions.Count; sExceptionsShown++)
		{
			Exception e = PlayerLoop.Exceptions[sExceptionsShown];
			string at = (e.StackTrace ?? "").Split('\n').Select(s => s.Trim()).FirstOrDefault(s => s.Length > 0) ?? "";
			sb.Append("  ! ").Append(e.GetType().Name).Append(": ").Append(e.Message).Append(' ').Append(at).Append('\n');
		}
		Console.Write(sb.ToString());
	}

	static bool IsView(GameObject go)
	{
		if (go.GetComponent(typeof(MHUIManager)) != null) return false;
		Transform parent = go.transform.parent;
		bool game = go.GetComponents(typeof(MonoBehaviour)).Any(c => c.GetType().Assembly == typeof(MHGameObject).Assembly);
		return game && (go.GetComponent(typeof(MHGameObject)) != null || parent == null || parent.GetComponent(typeof(MHUIManager)) != null);
	}

	static IEnumerable<GameObject> Ancestors(GameObject go)
	{
		for (Transform t = go.transform.parent; t != null; t = t.parent) yield return t.gameObject;
	}

	// The active labels' text and sprites' names under the view, each named by its object (and its row).
	static void Widgets(Transform t, Transform view, List<string> shown)
	{
		if (!t.gameObject.activeSelf) return;
		string name = t.parent != null && t.parent != view && t != view ? t.parent.name + "/" + t.name : t.name;
		foreach (UIWidget w in t.gameObject.GetComponents(typeof(UIWidget)))
		{
			if (!w.enabled) continue;
			if (w is UILabel && ((UILabel)w).text != "") shown.Add(name + " \"" + ((UILabel)w).text.Replace("\n", "\\n") + "\"");
			if (w is UISprite && ((UISprite)w).spriteName != "") shown.Add(name + " <" + ((UISprite)w).spriteName + ">");
		}
		foreach (Transform child in t.Cast<Transform>().ToList())
			Widgets(child, view, shown);
	}
}
