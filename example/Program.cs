// The start: plays the host's part. Loads intro, then plays frames from the lines typed on standard input:
// "N" runs N frames; "N a", "N l" and "N al" run N frames holding those keys; "N touch X" holds one finger
// at screen x X for N frames and lifts it on the frame after; "start" presses the title's start button.
using System;
using System.Linq;
using UnityEngine;

Host.Seed(1);
Host.width = 480;
Scenes.Register();
Host.Load("intro");
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	if (words[0] == "start")
	{
		Scenes.StartButton();
		continue;
	}
	int frames = int.Parse(words[0]);
	if (words.Length > 2 && words[1] == "touch")
	{
		var position = new Vector2(float.Parse(words[2]), 0);
		for (int i = 0; i <= frames; i++)
		{
			var phase = i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Moved : TouchPhase.Ended;
			Host.touches = [new Touch { phase = phase, position = position }];
			Play(1);
		}
		Host.touches = [];
		continue;
	}
	Host.keys = words.Length > 1 ? words[1].Select(key => key.ToString()).ToHashSet() : [];
	Play(frames);
	Host.keys = [];
}
Status();

static void Play(int frames)
{
	for (int i = 0; i < frames; i++)
	{
		Host.Run(1);
		if (Host.frame % 60 == 0) Status();
	}
}

static void Status()
{
	var player = GameObject.FindWithTag("Player");
	Console.WriteLine($"t={Host.time:0.##} scene={Host.scene} player={(player == null ? "-" : (Math.Round(player.transform.position.x, 2) + 0.0).ToString("0.##"))}"
		+ $" balls={Host.objects.Count(o => o.tag == "Ball")} enemies={Host.objects.Count(o => o.tag == "Enemy")}");
}
