// Plays the engine's part: builds the scene and passes input to it.
using System;
using UnityEngine;

public class Scene {
	public static GameAssets Build () {
		var assets = new GameAssets { canvasQuit = new GameObject ("quit prompt"), buttonUnityAd = new GameObject ("ad button"), rateBox = new GameObject ("rate box"), livestext = new UnityEngine.UI.Text () };
		assets.SendMessage ("Start");
		return assets;
	}
	// escape, seconds to pass at 60 fps, or a button; then a frame.
	public static void Play (GameAssets assets, string line) {
		if (line == "escape")
			Input.pressed.Add (line);
		else if (float.TryParse (line, out var seconds))
			for (var frame = 0; frame < seconds * 60; frame++)
				assets.Step (1f / 60);
		else
			typeof (GameAssets).GetMethod (line, [])?.Invoke (assets, null);
		assets.Step (1f / 60);
	}
	static void Main (string[] args) {
		SystemInfo.operatingSystem = args[0];
		UnityEngine.Advertisements.Advertisement.ready.UnionWith (args[1..]);
		var fps = new Set60FPS ();
		fps.SendMessage ("Awake");
		Console.WriteLine ($"API level {fps.apiLevel}, {Application.targetFrameRate} fps");
		var assets = Build ();
		for (string line; !Application.quit && (line = Console.ReadLine ()) != null; )
			Play (assets, line);
		Console.WriteLine ("lives: " + assets.livestext.text);
	}
}
