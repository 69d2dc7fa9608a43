// The host: plays the engine player's part for the game. It creates the first scene's one object, then
// reads commands from standard input, one a line, running frames between them (see README).
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the game from standard input without a player. Main calls Start once to create the
/// GameSystem object and run a first frame, then passes each line that is neither blank nor
/// starting with # to Run. Run executes the line through Do and then runs one frame, even when the
/// command fails. Do picks a command by its first word. Pointer commands and type find objects by
/// path suffix through Find, call resolves a type, a member chain and a method by reflection in
/// Call and Convert, and screen prints the active hierarchy through Print. Any error becomes one
/// "error:" line.
/// </summary>
public static class Program
{
	/// <summary>The SDK's pay answers and what billing hands out: only the SDK and the game call them.</summary>
	static readonly string[] Refused = { "ObvaVikSDK.paySuccess", "ObvaVikSDK.payFailed", "PayController.payCallback",
		"PayController.getRewardWithPaycode", "GameBrain.RechargeSuccNotify", "GameBrain.AddDiamonds", "PlayerSelf.AddPartner", "BackPack.AddItem" };

	static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Start();
		string line;
		// Stops at end of input, when ReadLine returns null, or once Application.isQuitting is
		// set.
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				// Reflection wraps an invoked method's exception in TargetInvocationException;
				// unwrapping it prints the method's own message instead of the wrapper's.
				Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	/// <summary>The first scene's one object, the game's start.</summary>
	public static void Start()
	{
		new GameObject("GameSystem").AddComponent<GameSystem>();
		PlayerLoop.RunFrame();
	}

	/// <summary>Runs one command, then a frame; returns what it prints.</summary>
	public static string Run(string line)
	{
		StringBuilder output = new StringBuilder();
		try
		{
			Do(line, output);
		}
		finally
		{
			// Runs in finally so a failing command still advances the game one frame; the
			// exception then goes on to Main, and anything already appended to output is lost.
			PlayerLoop.RunFrame();
		}
		return output.ToString();
	}

	static void Do(string line, StringBuilder output)
	{
		// Splits only at the first space, so the argument keeps its inner spaces; e.g. "type
		// Form/Name hello world" gives the command type and the argument "Form/Name hello world".
		string[] parts = line.Split(' ', 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0])
		{
		case "click":
			Pointer(arg, ExecuteEvents.pointerDownHandler, ExecuteEvents.pointerUpHandler, ExecuteEvents.pointerClickHandler);
			break;
		case "down":
			Pointer(arg, ExecuteEvents.pointerDownHandler);
			break;
		case "up":
			Pointer(arg, ExecuteEvents.pointerUpHandler, ExecuteEvents.pointerClickHandler);
			break;
		case "type":
			// Path and text are split at the first space again, so the path cannot contain spaces
			// while the text can; with no text the field is cleared.
			string[] pathText = arg.Split(' ', 2);
			Find(pathText[0]).GetComponent<InputField>().text = pathText.Length > 1 ? pathText[1] : "";
			break;
		case "key":
			// Key names match KeyCode members ignoring case, e.g. "key escape" gives
			// KeyCode.Escape.
			PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			break;
		case "wait":
			PlayerLoop.RunSeconds(float.Parse(arg));
			break;
		case "call":
			// A void method or a null result prints as "null".
			output.AppendLine((Call(arg) ?? "null").ToString());
			break;
		case "load":
			GameObject prefab = Resources.Load<GameObject>(arg);
			if (prefab == null)
				throw new ArgumentException("no resource " + arg);
			// The copy goes under the object named by Global.UINormalRoot, and its name is reset
			// because Instantiate appends "(Clone)"; the reset keeps Find paths the same as the
			// prefab name.
			Object.Instantiate(prefab, GameObject.Find(Global.UINormalRoot).transform).name = prefab.name;
			break;
		case "screen":
			// Starts from every root transform; Print skips inactive subtrees itself.
			foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
				Print(root, 0, output);
			break;
		default:
			output.AppendLine("unknown command: " + parts[0]);
			break;
		}
	}

	/// <summary>
	/// Sends the given handlers in order to one object with a single fresh event data; click sends
	/// down, up and click to mimic a full tap.
	/// </summary>
	static void Pointer(string path, params EventFunction<IEventSystemHandler>[] handlers)
	{
		GameObject go = Find(path);
		PointerEventData data = new PointerEventData();
		foreach (var handler in handlers)
			ExecuteEvents.Execute(go, data, handler);
	}

	static string PathOf(Transform t)
	{
		// Builds the slash-joined path from the root, e.g. Canvas/Panel/OkBtn.
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	static GameObject Find(string path)
	{
		// The leading "/" on both sides makes the match cover whole names: "OkBtn" matches
		// ".../Panel/OkBtn" but "Btn" does not. Only objects active in the hierarchy count, and
		// the first match the search returns wins when several share the suffix.
		Transform found = Object.FindObjectsOfType<Transform>()
			.FirstOrDefault(t => t.gameObject.activeInHierarchy && ("/" + PathOf(t)).EndsWith("/" + path));
		if (found == null)
			throw new ArgumentException("no active object " + path);
		return found.gameObject;
	}

	static object Call(string arg)
	{
		// Format is Type.Member...Method arg1 arg2; arguments are split on spaces, so none can
		// contain one.
		string[] words = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string[] names = words[0].Split('.');
		string[] args = words.Skip(1).ToArray();
		// Only the first dot-separated name is taken as the type name, and each loaded assembly is
		// asked for it until one has it.
		Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(names[0])).FirstOrDefault(t => t != null);
		if (type == null)
			throw new ArgumentException("no type " + names[0]);
		object target = null;
		// Reads each middle name as a field or property. The first read has a null target, so it
		// must be static; each later read uses the previous value, and type follows that value's
		// runtime type. E.g. GameBrain.Instance.X reads the static Instance and continues on the
		// GameBrain object.
		for (int i = 1; i < names.Length - 1; i++)
		{
			MemberInfo member = type.GetMember(names[i], BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).First();
			target = member is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)member).GetValue(target);
			type = target.GetType();
		}
		string name = names[names.Length - 1];
		// Checked against the final type's name, so a refused method is refused whether it is
		// reached directly or through a chain.
		if (Refused.Contains(type.Name + "." + name))
			throw new ArgumentException("no method " + name + " open to players");
		// Takes the first public method with that name whose parameter count fits: no fewer
		// arguments than required parameters and no more than all of them. E.g.
		// PlayEffectAudio(string, float) takes exactly 2.
		MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
			.FirstOrDefault(m => m.Name == name && args.Length <= m.GetParameters().Length
				&& args.Length >= m.GetParameters().Count(p => !p.IsOptional));
		if (method == null)
			throw new ArgumentException("no method " + name + " taking " + args.Length + " arguments");
		// An instance method with no target from a chain runs on the first active component of
		// that type found in the scene, so the type must be a Component.
		if (!method.IsStatic && target == null)
		{
			target = Object.FindObjectsOfType(type).FirstOrDefault(c => ((Component)c).gameObject.activeInHierarchy);
			if (target == null)
				throw new ArgumentException("no active " + type.Name);
		}
		ParameterInfo[] ps = method.GetParameters();
		// Given arguments are converted to their parameter types; missing trailing ones take the
		// parameter's default.
		object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
		return method.Invoke(target, values);
	}

	static object Convert(string text, Type type)
	{
		// The text null gives null only for reference types; for value types it is parsed like any
		// other text.
		if (text == "null" && !type.IsValueType)
			return null;
		if (type.IsEnum)
			return Enum.Parse(type, text, true);
		// For object parameters an integer becomes an int and anything else stays a string.
		if (type == typeof(object))
			return int.TryParse(text, out int number) ? number : text;
		// Uses the invariant culture, so decimals are written with a point, e.g. 0.5.
		return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
	}

	static void Print(Transform t, int depth, StringBuilder output)
	{
		// Checks activeSelf, so an inactive object and its whole subtree are left out.
		if (!t.gameObject.activeSelf)
			return;
		// Indents two spaces per level, e.g. depth 2 puts four spaces before the name.
		StringBuilder sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
		Text text = t.GetComponent<Text>();
		if (text != null && !string.IsNullOrEmpty(text.text))
			sb.Append(" text=\"").Append(text.text.Replace("\n", "\\n")).Append('"');
		Image image = t.GetComponent<Image>();
		if (image != null && image.sprite != null)
			sb.Append(" sprite=").Append(image.sprite.name);
		Button button = t.GetComponent<Button>();
		if (button != null)
			sb.Append(button.interactable ? " [button]" : " [button, disabled]");
		InputField input = t.GetComponent<InputField>();
		if (input != null)
			sb.Append(" input=\"").Append(input.text).Append('"');
		output.Append(sb).AppendLine();
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), depth + 1, output);
	}
}
