// The program: the Unity player's part for the engine stand-in. It builds the scenes (in code,
// start/), runs the frame loop (one frame is 1/30 s) and reads typed commands, one a line:
//   send <object> <method> [arg]   a tap or a hit: SendMessage to that active object, inside
//                                  the command's frame, after its time step, as Unity runs a tap
//   wait <seconds>                 frames for that long
//   key <KeyCode>                  the key down one frame, up the next
//   move <object> <x> <y> <z>      set an object's world position
//   look <object> <pitch> <yaw>    set an object's rotation
//   net on|off                     internet reachability
//   load <scene>                   load a scene by name or build index
//   show [object]                  the object's subtree (the whole scene without one)
//   prefs                          the PlayerPrefs
//   quit
// The PlayerPrefs are kept between runs in playerprefs.txt in the working directory.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const float FrameTime = 1f / 30f;
	public const string PrefsFile = "playerprefs.txt";
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static void Main()
	{
		Start(PrefsFile);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
		File.WriteAllLines(PrefsFile, PlayerPrefs.values.Select(p => (p.Value is int ? "int" : "float") + "\t" + p.Key + "\t" + string.Format(Invariant, "{0}", p.Value)));
	}

	// Starts the player afresh in "Logo", with the build's scenes in their order, and the
	// PlayerPrefs of the file (a line each: int or float, key, value, between tabs) if one is given.
	public static void Start(string prefsFile = null)
	{
		Engine.Reset();
		if (prefsFile != null && File.Exists(prefsFile))
			foreach (string[] p in File.ReadAllLines(prefsFile).Select(l => l.Split('\t')))
				if (p[0] == "int")
					PlayerPrefs.SetInt(p[1], int.Parse(p[2], Invariant));
				else
					PlayerPrefs.SetFloat(p[1], float.Parse(p[2], Invariant));
		Application.identifier = AndroidMainfestConfig.packageName;
		Engine.scenes.Clear();
		Engine.scenes.Add(("Mainmenu", MainmenuScene.Build));
		for (int n = 1; n <= 5; n++)
		{
			int mission = n;
			Engine.scenes.Add(("Mission" + n, () => MissionScene.Build(mission)));
		}
		Engine.scenes.Add(("demo", DemoScene.Build));
		Engine.scenes.Add(("Logo", LogoScene.Build));
		Engine.Load("Logo");
	}

	// Runs one command; false once the program is to end.
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		bool stepped = false;
		try
		{
			switch (w[0])
			{
				case "quit":
					return false;
				case "send":
					// The object's name is the fewest words that name an active object (FPS Player).
					int n = 0;
					GameObject target;
					do
						target = GameObject.Find(string.Join(" ", w, 1, ++n));
					while (target == null && n < w.Length - 2);
					if (target == null)
						Console.WriteLine("no active object " + w[1]);
					else
					{
						Time.Advance(FrameTime);
						stepped = true;
						target.SendMessage(w[n + 1], w.Length > n + 2 ? Argument(string.Join(" ", w.Skip(n + 2))) : null);
					}
					break;
				case "wait":
					// The last frame is the one that ends every command.
					for (int i = (int)Math.Round(float.Parse(w[1], Invariant) / FrameTime); i > 1 && !Application.quitRequested; i--)
						Frame();
					break;
				case "key":
					Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
					Frame();
					Input.Lift();
					break;
				case "move":
					Object(string.Join(" ", w, 1, w.Length - 4)).transform.position = new Vector3(Number(w[w.Length - 3]), Number(w[w.Length - 2]), Number(w[w.Length - 1]));
					break;
				case "look":
					Object(string.Join(" ", w, 1, w.Length - 3)).transform.eulerAngles = new Vector3(Number(w[w.Length - 2]), Number(w[w.Length - 1]), 0);
					break;
				case "net":
					Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
					break;
				case "load":
					Engine.RequestLoad(int.TryParse(w[1], out int index) ? Engine.SceneAt(index) : w[1]);
					break;
				case "show":
					foreach (GameObject root in w.Length > 1 ? new[] { Object(string.Join(" ", w.Skip(1))) } : Engine.Roots())
						Show(root);
					break;
				case "prefs":
					foreach (var pref in PlayerPrefs.values)
						Console.WriteLine(pref.Key + " = " + string.Format(Invariant, "{0}", pref.Value));
					break;
				default:
					Console.WriteLine("unknown command " + w[0] + " (send, wait, key, move, look, net, load, show, prefs, quit)");
					return true;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException || e is InvalidCastException)
		{
			Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
			if (!stepped)
				return true;
		}
		if (!Application.quitRequested)
		{
			if (!stepped)
				Time.Advance(FrameTime);
			AfterTimeStep();
		}
		Input.Release();
		return !Application.quitRequested;
	}

	// One frame, in Unity's order.
	public static void Frame()
	{
		Time.Advance(FrameTime);
		AfterTimeStep();
	}

	static void AfterTimeStep()
	{
		Engine.DeliverMessages();
		Engine.RunStarts();
		Engine.RunEach("Update");
		Engine.RunInvokes();
		Engine.RunCoroutines();
		Engine.RunEach("OnGUI");
		Engine.EndOfFrame();
	}

	static float Number(string s) { return float.Parse(s, Invariant); }

	// Any object by name or path, active first.
	public static GameObject Object(string name)
	{
		GameObject go = GameObject.Find(name)
			?? Engine.objects.FirstOrDefault(o => !o.destroyed && (o.name == name || ("/" + Engine.PathOf(o)).EndsWith("/" + name)));
		if (go == null)
			throw new ArgumentException("no object " + name);
		return go;
	}

	static object Argument(string a)
	{
		if (int.TryParse(a, NumberStyles.Integer, Invariant, out int i))
			return i;
		if (float.TryParse(a, NumberStyles.Float, Invariant, out float f))
			return f;
		if (a == "true" || a == "false")
			return a == "true";
		GameObject go = GameObject.Find(a);
		return go != null ? (object)go : a;
	}

	static void Show(GameObject go)
	{
		var line = new StringBuilder(Engine.PathOf(go)).Append(go.activeSelf ? " on" : " off");
		if (go.transform.position != Vector3.zero)
			line.Append(" pos=").Append(go.transform.position);
		if (go.transform.localEulerAngles != Vector3.zero)
			line.Append(" rot=").Append(go.transform.localEulerAngles);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Text t)
				line.Append(" text=\"").Append(t.text.Replace("\n", "\\n")).Append('"');
			else if (c is TextMesh m)
				line.Append(" mesh=\"").Append(m.text).Append('"');
			else if (c is Slider s)
				line.Append(" value=").Append(s.value.ToString("0.###", Invariant));
			else if (c is Toggle toggle)
				line.Append(" isOn=").Append(toggle.isOn ? "true" : "false");
			else if (c is Image image)
				line.Append(" fill=").Append(image.fillAmount.ToString("0.###", Invariant)).Append(" sprite=").Append(image.sprite == null ? "none" : image.sprite.name);
			else if (c is AudioSource a)
				line.Append(" sound=").Append(a.isPlaying ? "playing" : a.paused ? "paused" : "stopped").Append(a.volume != 1 ? " volume=" + a.volume.ToString("0.###", Invariant) : "");
			else if (c is Animator anim)
				line.Append(" anim=").Append(anim.state);
			else if (c is Renderer r)
				line.Append(" renderer=").Append(r.enabled ? "on" : "off");
			if (c is Graphic g && g.color != Color.white)
				line.Append(" color=").Append(g.color);
			if (c is Behaviour b && !b.enabled)
				line.Append(' ').Append(c.GetType().Name).Append("=disabled");
		}
		Console.WriteLine(line);
		foreach (Transform child in go.transform)
			Show(child.gameObject);
	}
}
