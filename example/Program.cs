// The start: plays Unity's part for the game's scripts through the stand-in engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene, then reads one command per input line, acts on the named object and prints the
/// scene again after each, until input ends.
/// </summary>
public static class Program
{
	/// <summary>
	/// Length of one simulated frame; thirty of these make the one-second wait that an empty input
	/// line asks for.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static int Main()
	{
		Host.platform = RuntimePlatform.Android;
		// Only exceptions and errors reach standard error, with their stack; warnings and plain
		// log messages are dropped.
		Application.logMessageReceived += (text, stack, type) => {
			if (type == LogType.Exception || type == LogType.Error) Console.Error.WriteLine(type + ": " + text + "\n" + stack);
		};
		var scene = Scene.Build();
		Console.WriteLine("Type the name of an object to click it (Name#2 for the second of that name), +Name to press and hold it, -Name to release it, Name=value to set a slider, an empty line to wait a second; end of input quits.");
		show(scene);
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0) {
				for (int i = 0; i < 30; i++) Host.Step(FrameTime);
			}
			else {
				// Splitting on '=' turns "Sensitivity=0.5" into a name and a value. The leading +
				// or - is stripped only from the name, and line[0] still holds it for the choice
				// below.
				string[] set = line.Split('=');
				string name = set[0].TrimStart('+', '-');
				var go = find(scene, name);
				if (go == null) {
					Console.WriteLine("No active object is named \"" + name + "\".");
					continue;
				}
				if (set.Length > 1) {
					var slider = go.GetComponent<Slider>();
					float value;
					// The invariant culture makes "0.5" parse the same under any system locale.
					if (slider == null || !float.TryParse(set[1], CultureInfo.InvariantCulture, out value)) {
						Console.WriteLine("\"" + name + "\" is no slider, or \"" + set[1] + "\" no number.");
						continue;
					}
					slider.value = value;
				}
				else if (line[0] == '+') Host.Press(go);
				else if (line[0] == '-') Host.Release(go);
				else Host.Click(go);
				Host.Step(FrameTime);
			}
			show(scene);
		}
		Host.Quit();
		return 0;
	}

	/// <summary>
	/// The active object of that name, in hierarchy order; "Name#n" picks the n-th.
	/// </summary>
	public static GameObject find(Scene scene, string name)
	{
		// "Car#3" gives hash 3, n 3 and name "Car", so Skip(2) returns the third match. If the
		// suffix fails to parse, n is left at 0 and the name stays whole, and Skip(-1) skips
		// nothing. A '#' at index 0 stays part of the name.
		int n = 1;
		int hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
		return scene.roots.Where(r => r != null && r.activeInHierarchy)
			.SelectMany(r => r.GetComponentsInChildren<Transform>())
			.Select(t => t.gameObject).Where(g => g.name == name).Skip(n - 1).FirstOrDefault();
	}

	/// <summary>
	/// Counts already printed, so each opened link or share is printed only once across calls.
	/// </summary>
	static int opened, shared;
	static string playing;

	static void show(Scene scene)
	{
		for (; opened < Host.openedURLs.Count; opened++) Console.WriteLine("Opened: " + Host.openedURLs[opened]);
		for (; shared < SPShareUtility.shared.Count; shared++) Console.WriteLine("Shared: " + SPShareUtility.shared[shared]);
		string now = "Playing: " + string.Join(", ", AudioController.playing) + " (Music " + volume("Music") + ", Sound " + volume("Sound") + ")";
		// The audio line is printed only when it differs from the last one.
		if (now != playing) Console.WriteLine(playing = now);
		// With no screen active, FirstOrDefault yields Title, the enum's default.
		var screen = Enum.GetValues(typeof(ScreenName)).Cast<ScreenName>().FirstOrDefault(s => scene.ui.screens[(int)s].activeSelf);
		// Each component gives one entry: a Toggle prints on or off, a Slider its value and a Text
		// its text. Other components and empty texts are dropped.
		var texts = scene.roots.Where(r => r != null && r.activeInHierarchy)
			.SelectMany(r => r.GetComponentsInChildren<Component>())
			.Select(c => (c.gameObject.name, text: c is Toggle g ? (g.isOn ? "on" : "off") : c is Slider d ? d.value.ToString(CultureInfo.InvariantCulture) : c is Text t ? t.text : null))
			.Where(c => !string.IsNullOrEmpty(c.text)).Select(c => c.name + ": " + c.text);
		Console.WriteLine("[" + screen + "] " + string.Join(" | ", texts));
	}

	static string volume(string category)
	{
		return AudioController.GetCategoryVolume(category).ToString(CultureInfo.InvariantCulture);
	}
}
