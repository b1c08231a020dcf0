// Starts the game exactly as the start command does (host's Program.Run with the typed commands) and
// returns what it printed. Each run loads the game's assemblies anew in its own AssemblyLoadContext,
// so the game's statics start fresh, and gets its own data folder (BADMINTON_DATA) unless one is passed
// (a restart: the same folder for two runs). Runs share the process's console and environment, so
// tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Runner
{
	static readonly string[] Settings = { "BADMINTON_DATA", "BADMINTON_PROFILE_ID", "BADMINTON_PROFILE_NAME", "BADMINTON_ADS", "BADMINTON_SERVER_FILE" };

	// A new empty data folder.
	public static string NewDataFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "badminton-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// commands: the typed commands, one a line. data: the data folder (a new one when null).
	// env: settings for this run as "NAME=value" (the other BADMINTON_* settings are unset).
	// before/after: called with the run's own loaded types before the start and after the input ends.
	public static string Run(string commands, string data = null, string[] env = null, Action<GameRun> before = null, Action<GameRun> after = null)
	{
		var saved = Settings.ToDictionary(s => s, Environment.GetEnvironmentVariable);
		TextWriter console = Console.Out;
		var output = new StringWriter();
		var run = new GameRun();
		try
		{
			foreach (string s in Settings) Environment.SetEnvironmentVariable(s, null);
			Environment.SetEnvironmentVariable("BADMINTON_DATA", data ?? NewDataFolder());
			foreach (string e in env ?? new string[0]) Environment.SetEnvironmentVariable(e.Substring(0, e.IndexOf('=')), e.Substring(e.IndexOf('=') + 1));
			Console.SetOut(output);
			before?.Invoke(run);
			run.Call("Program", "Run", new StringReader(commands), output);
			after?.Invoke(run);
		}
		catch (Exception e)
		{
			throw new Exception("the run failed; it printed:\n" + output, e is TargetInvocationException t ? t.InnerException : e);
		}
		finally
		{
			Console.SetOut(console);
			foreach (var s in saved) Environment.SetEnvironmentVariable(s.Key, s.Value);
		}
		return output.ToString();
	}
}

// One run's own copy of the game (Host, Badminton, Stubs, Newtonsoft.Json).
public sealed class GameRun : AssemblyLoadContext
{
	static readonly string Dir = AppContext.BaseDirectory;
	static readonly string[] Own = { "Host", "Badminton", "Stubs", "Newtonsoft.Json" };

	// Not collectible: XmlSerializer cannot generate its code for types of a collectible context.
	public GameRun() : base("game run") { }

	protected override Assembly Load(AssemblyName name)
	{
		return Own.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(Dir, name.Name + ".dll")) : null;
	}

	// A type of the run by its full name, e.g. "UnityEngine.Purchasing.UnityPurchasing".
	public Type Type(string fullName)
	{
		foreach (string a in Own)
		{
			Type t = LoadFromAssemblyName(new AssemblyName(a)).GetType(fullName);
			if (t != null) return t;
		}
		throw new ArgumentException("no type " + fullName);
	}

	const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

	// Calls a static method (any visibility, inherited ones too) of a type of the run.
	public dynamic Call(string type, string method, params object[] args)
	{
		MethodInfo m = Type(type).GetMethods(Statics).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length)
			?? throw new ArgumentException("no " + type + "." + method + " with " + args.Length + " parameters");
		return m.Invoke(null, args);
	}

	// Reads a static field or property of a type of the run.
	public dynamic Get(string type, string member)
	{
		Type t = Type(type);
		return t.GetField(member, Statics)?.GetValue(null) ?? t.GetProperty(member, Statics)?.GetValue(null);
	}

	// Sets a static field or property of a type of the run.
	public void Set(string type, string member, object value)
	{
		Type t = Type(type);
		if (t.GetField(member, Statics) is FieldInfo f) f.SetValue(null, value);
		else t.GetProperty(member, Statics).SetValue(null, value);
	}

	// A new object of a type of the run.
	public dynamic New(string type, params object[] args) => Activator.CreateInstance(Type(type), args);
}
