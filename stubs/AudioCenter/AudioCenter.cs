// Stand-in for the AudioCenter native audio plugin: sounds are loaded by name and each play is
// printed ("[audio] play NAME") and recorded in Played, for tests to read.
using System;
using System.Collections.Generic;

public static class AudioCenter
{
	static readonly List<string> loaded = new List<string>();
	public static readonly List<string> Played = new List<string>();

	public static int loadSound(string soundName)
	{
		int id = loaded.IndexOf(soundName);
		if (id >= 0) return id;
		loaded.Add(soundName);
		return loaded.Count - 1;
	}

	public static int playSound(int soundId, float volume = 1f)
	{
		if (soundId < 0 || soundId >= loaded.Count) return -1;
		Played.Add(loaded[soundId]);
		Console.WriteLine("[audio] play " + loaded[soundId]);
		return soundId;
	}
}
