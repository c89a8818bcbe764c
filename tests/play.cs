using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Drives the example host as a user would and reads the scene back.</summary>
static class play {

	public static StringWriter start(string scene, string resource = null){
		var printed = new StringWriter();
		host.output = printed;
		Engine.SetScreen(1280, 720);
		host.Start(scene, resource);
		return printed;
	}

	public static void run(string commands){
		foreach(string line in commands.Split(';'))
			host.Command(line);
	}

	/// <summary>A press at (x, y) held one frame, then released.</summary>
	public static void tap(float x, float y) => run("press " + x + " " + y + "; wait 1; release; wait 1");

	/// <summary>A press at (x0, y0), moved to (x1, y1) in steps, then released.</summary>
	public static void drag(float x0, float y0, float x1, float y1, int steps = 4){
		run("press " + x0 + " " + y0 + "; wait 1");
		for(int i = 1; i <= steps; i++)
			run("move " + (x0 + (x1 - x0)*i/steps) + " " + (y0 + (y1 - y0)*i/steps) + "; wait 1");
		run("release; wait 1");
	}

	public static GameObject find(string name) => Engine.Objects.First(o => o.name == name);

	public static float time(string name, string clip) => find(name).animation[clip].normalizedTime;

	public static bool drawn(string text) => Engine.DrawList.Any(e => e.text == text);
}
