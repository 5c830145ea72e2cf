// The start: does the engine's part for the game. It loads the title level, then reads one command
// a line from standard input and runs frames of 1/60 s.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Invariant culture lets float.TryParse read a dot as the decimal point on any machine, and the
// report's numbers print the same way.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Engine.Start(0);
// Stops at the end of input, or once the game quits, as Esc on the title level makes it.
for(string line; !Engine.HasQuit && (line = Console.ReadLine()) != null;) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	if(command == "mouse" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y)) {
		Input.mousePosition = new Vector3(x, y, 0);
	} else if(words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && command is "press" or "hold" or "release") {
		if(command == "press") Input.Press(key);
		else if(command == "hold") Input.Hold(key);
		else Input.Release(key);
	} else if(command == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds)) {
		// Seconds become whole frames of Time.deltaTime: wait 0.5 gives 30 frames, while wait
		// 0.001 rounds to none but still reports.
		for(int frames = (int)MathF.Round(seconds / Time.deltaTime); frames > 0 && !Engine.HasQuit; frames--) Engine.Frame();
		Report();
	} else {
		// Any unknown or malformed line, an empty one included, prints the usage and runs no
		// frame.
		Console.WriteLine("commands: mouse X Y (screen pixels) | press KEY | hold KEY | release KEY | wait SECONDS");
	}
}

void Report() {
	GameObject player = GameObject.Find("Player");
	// The title level has no player, so the report shows "-" there.
	string state = player ? player.transform.position + " " + player.GetComponent<RaycastCharacterController>().State : "-";
	SeeingGlass lens = SeeingGlass.Instance;
	var overlays = Engine.Drawn.Where(d => d.Shape == "Texture").Select(d => d.Color.a.ToString("0.00"));
	Console.WriteLine($"level {Application.loadedLevel} | player {state} | lens {lens.transform.position} r {lens.Radius:0.0}"
		+ $" | clip {AudioSource.LastPlayed ?? "-"} | overlay {string.Join(" ", overlays.DefaultIfEmpty("-"))}");
}
