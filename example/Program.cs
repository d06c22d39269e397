// The host's part: starts a scene, or a MonoBehaviour by its class name, and feeds it the commands
// read from standard input. See README.md for the commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>The simulated time of one frame, in seconds.</summary>
	public const float STEP = 0.02f;

	public static void Main(string[] args)
	{
		// Without an argument, SceneMain is started.
		string scene = args.Length > 0 ? args[0] : "SceneMain";
		if (!Start(scene)) {
			Console.WriteLine("No scene or MonoBehaviour named " + scene);
			return;
		}
		string line;
		// The loop checks PlayerLoop.quit before each read and stops on it or at the end of input.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			Execute(line);
		// Quit is called here only when input ran out first.
		if (!PlayerLoop.quit)
			PlayerLoop.Quit();
	}

	/// <summary>Loads the scene, or hosts the MonoBehaviour of that name alone on a new object.</summary>
	public static bool Start(string scene)
	{
		// Registering first puts the named scenes in PlayerLoop.scenes, so a name such as
		// SceneMain is built by its builder rather than looked up as a type.
		Scenes.Register();
		// Only types in GameController's assembly are found, and Assembly.GetType needs the full,
		// namespace-qualified name.
		Type type = typeof(GameController).Assembly.GetType(scene);
		if (!PlayerLoop.scenes.ContainsKey(scene)) {
			if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
				return false;
			// Loading this entry makes one root object, named after the class, with that component
			// alone.
			PlayerLoop.scenes[scene] = () => new GameObject(scene).AddComponent(type);
		}
		PlayerLoop.Load(scene);
		return true;
	}

	public static void Execute(string line)
	{
		// With a count of 4, the fourth word keeps the rest of the line, so "send Box Say hello
		// world" passes "hello world" as one argument.
		string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0]) {
		case "wait":
			// Seconds become whole frames: "wait 0.5" runs 25 steps of STEP, and it stops early
			// once quit is set.
			for (int i = (int)Math.Round(Number(words[1]) / STEP); i > 0 && !PlayerLoop.quit; i--)
				PlayerLoop.Step(STEP);
			// Unlike the commands that break, wait adds no extra frame after its steps.
			return;
		case "send":
			Send(words[1], words[2], words.Length > 3 ? words[3] : null);
			break;
		case "key":
			// Enum.Parse throws on a name that is not a KeyCode and is case-sensitive.
			Input.keyDown = Enum.Parse<KeyCode>(words[1]);
			break;
		case "down":
		case "move":
		case "up":
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			// Down and up set their own flag, while move clears both.
			Input.mouseDown = words[0] == "down";
			Input.mouseUp = words[0] == "up";
			break;
		case "gui":
			GUILayout.click = int.Parse(words[1]);
			break;
		case "load":
			Application.LoadLevel(words[1]);
			break;
		case "dump":
			foreach (GameObject go in PlayerLoop.objects)
				if (go.transform.parent == null)
					Dump(go, string.Empty);
			foreach (string l in GUILayout.lines)
				Console.WriteLine("GUI " + l);
			return;
		default:
			Console.WriteLine("Unknown command: " + line);
			return;
		}
		// Each command that breaks out of the switch is followed by exactly one frame.
		PlayerLoop.Step(STEP);
	}

	private static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same whatever the system's decimal
		// separator.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>SendMessage to the K-th object of that name (NAME#K, K from 1); a whole number goes as an int.</summary>
	private static void Send(string target, string method, string arg)
	{
		string[] parts = target.Split('#');
		int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		GameObject go = null;
		// k counts down on each object with the name, in PlayerLoop.objects order, and only the
		// match that reaches 0 is kept: "Ball#2" picks the second Ball, while "Ball#0" matches
		// none and reports no object.
		foreach (GameObject o in PlayerLoop.objects)
			if (o.name == parts[0] && --k == 0)
				go = o;
		int number;
		if (go == null)
			Console.WriteLine("No object " + target);
		else if (arg == null)
			go.SendMessage(method);
		else
			go.SendMessage(method, int.TryParse(arg, out number) ? number : (object)arg);
	}

	private static void Dump(GameObject go, string path)
	{
		// The path grows by one name per level, so Text under DialogBonus prints as
		// /DialogBonus/Text.
		path += "/" + go.name;
		string line = path + (go.activeSelf ? " active " : " inactive ") + go.transform.localPosition;
		tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
		if (text != null)
			line += " text=\"" + text.text + "\" scale=" + text.scale;
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		if (sprite != null)
			line += " color=" + sprite.color + " scale=" + sprite.scale;
		tk2dTiledSprite tiled = go.GetComponent<tk2dTiledSprite>();
		if (tiled != null)
			line += " dimensions=" + tiled.dimensions;
		tk2dSlicedSprite sliced = go.GetComponent<tk2dSlicedSprite>();
		if (sliced != null)
			line += " dimensions=" + sliced.dimensions;
		Vector3 turn = go.transform.eulerAngles;
		if (turn.x != 0 || turn.y != 0 || turn.z != 0)
			line += " turn=" + turn;
		Console.WriteLine(line);
		// Children are dumped depth first, right after their parent and under its path.
		foreach (Transform child in go.transform)
			Dump(child.gameObject, path);
	}
}
