// Stand-in for the AudioCenter native audio plugin: sounds are loaded by name (ids from 1) and each play is
// printed with its volume ("[audio] play NAME (volume V)").
using System;
using System.Collections.Generic;
using System.Globalization;

public static class AudioCenter
{
	static readonly List<string> loaded = new List<string>();

	public static int loadSound(string soundName)
	{
		if (!loaded.Contains(soundName)) loaded.Add(soundName);
		return loaded.IndexOf(soundName) + 1;
	}

	public static int playSound(int soundId, float volume)
	{
		if (soundId < 1 || soundId > loaded.Count) return -1;
		Console.WriteLine("[audio] play " + loaded[soundId - 1] + " (volume " + volume.ToString("0.##", CultureInfo.InvariantCulture) + ")");
		return soundId;
	}
}
