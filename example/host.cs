// The host program's part that Unity would play: it builds each scene in code, runs frames, takes
// input commands and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class host {

	public static TextWriter output = Console.Out;
	static string first_scene, resource;
	static Vector2[] fingers;

	public static int Main(string[] args){
		string scene = args.Length > 0 ? args[0] : null;
		if(scene != null && !scenes.builders.ContainsKey(scene)){
			Console.Error.WriteLine("unknown scene " + scene + "; one of: " + string.Join(", ", scenes.builders.Keys));
			return 1;
		}
		Start(scene, args.Length > 1 ? args[1] : null);
		string line;
		while((line = Console.ReadLine()) != null)
			Command(line);
		return 0;
	}

	/// <summary>Runs the start-up scene, which asks for scene_principal: that builds the scene named.</summary>
	public static void Start(string scene, string resource_name){
		first_scene = scene;
		resource = resource_name;
		Engine.Clear();
		Engine.SetMouse(0, 0, false);
		Engine.SetTouches();
		fingers = null;
		new GameObject("configuration").AddComponent<configuration_game>();
		Frame();
	}

	static void Frame(){
		Engine.Frame();
		string level = Engine.TakeLevel();
		if(level == null)
			return;
		output.WriteLine("level " + level);
		Engine.Clear();
		string name = level == "scene_principal" ? first_scene : level;
		if(name != null && scenes.builders.ContainsKey(name)){
			scenes.builders[name](resource);
			Inspector();
		}
	}

	/// <summary>As Unity's inspector: a public GUISkin left empty gets a new skin, a Texture2D a blank placeholder.</summary>
	static void Inspector(){
		foreach(GameObject o in Engine.Objects)
			foreach(MonoBehaviour b in o.GetComponents<MonoBehaviour>())
				foreach(FieldInfo f in b.GetType().GetFields().Where(f => f.GetValue(b) == null)){
					if(f.FieldType == typeof(GUISkin))
						f.SetValue(b, new GUISkin());
					if(f.FieldType == typeof(Texture2D))
						f.SetValue(b, new Texture2D(1, 1) { name = f.Name });
				}
	}

	public static void Command(string line){
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0)
			return;
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch(w[0]){
			case "wait":
				for(int i = int.Parse(w[1]); i > 0; i--){
					Frame();
					// A finger that is not moved again stays where it is.
					if(fingers != null)
						Engine.SetTouches(Touches(fingers, TouchPhase.Stationary));
				}
				break;
			case "press": Engine.SetMouse(F(1), F(2), true); break;
			case "move": Engine.SetMouse(F(1), F(2), Input.GetMouseButton(0)); break;
			case "release": Engine.SetMouse(Input.mousePosition.x, Input.mousePosition.y, false); break;
			case "touch":
				Vector2[] now = { new Vector2(F(1), F(2)), new Vector2(F(3), F(4)) };
				Touch[] t = Touches(now, fingers == null ? TouchPhase.Began : TouchPhase.Moved);
				for(int i = 0; fingers != null && i < 2; i++)
					t[i].deltaPosition = now[i] - fingers[i];
				fingers = now;
				Engine.SetTouches(t);
				Engine.SetMouse(now[0].x, now[0].y, true);
				break;
			case "lift":
				fingers = null;
				Engine.SetTouches();
				Engine.SetMouse(Input.mousePosition.x, Input.mousePosition.y, false);
				break;
			case "key": Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), true); break;
			case "keyup": Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), false); break;
			case "screen": Engine.SetScreen(int.Parse(w[1]), int.Parse(w[2])); break;
			case "show": Show(); break;
			default: output.WriteLine("unknown command " + w[0]); break;
		}
	}

	static Touch[] Touches(Vector2[] at, TouchPhase phase) =>
		at.Select(p => new Touch { position = p, phase = phase }).ToArray();

	static string N(float f) => f.ToString("0.000", CultureInfo.InvariantCulture);
	static string V(Vector3 v) => N(v.x) + " " + N(v.y) + " " + N(v.z);

	static string Path(Transform t) => (t.parent == null ? "" : Path(t.parent)) + "/" + t.name;

	public static void Show(){
		Camera cam = Engine.FirstCamera();
		foreach(GameObject o in Engine.Objects){
			Transform t = o.transform;
			string screen = "";
			if(cam != null){
				Vector3 s = cam.WorldToScreenPoint(t.position);
				screen = s.z > 0 ? " screen " + N(s.x) + " " + N(s.y) : " screen behind";
			}
			output.WriteLine(Path(t) + (o.activeInHierarchy ? " active" : " inactive") + " layer " + o.layer +
				" pos " + V(t.position) + " rot " + V(t.rotation.eulerAngles) + screen);
			foreach(Component c in o.GetComponents<Component>()){
				if(c is Animation a)
					foreach(AnimationState s in a)
						output.WriteLine("  anim " + s.name + " time " + N(s.normalizedTime) + " enabled " + s.enabled);
				if(c is Renderer r)
					output.WriteLine("  renderer enabled " + r.enabled + " colour " + N(r.material.color.r) + " " + N(r.material.color.g) + " " +
						N(r.material.color.b) + " " + N(r.material.color.a) + " shader " + r.material.shader.name);
				if(c is Collider col)
					output.WriteLine("  collider " + c.GetType().Name + " enabled " + col.enabled);
				if(c is ParticleSystem p)
					output.WriteLine("  particles emission " + p.enableEmission);
				if(c is MonoBehaviour b)
					output.WriteLine("  script " + c.GetType().Name + " enabled " + b.enabled);
			}
		}
		foreach(var e in Engine.DrawList)
			output.WriteLine("gui " + e.kind + " " + N(e.rect.x) + " " + N(e.rect.y) + " " + N(e.rect.width) + " " + N(e.rect.height) + " " + e.text);
		foreach(var p in Engine.Prefs)
			output.WriteLine("pref " + p.Key + " " + p.Value);
	}
}
