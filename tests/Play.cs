using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh with its own settings file, as a first launch.</summary>
public abstract class Play : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	protected string printed = "";

	protected Play() { Boot(); }

	protected void Boot()
	{
		Host.Boot(prefs);
		printed = "";
	}

	/// <summary>Types the commands, one a line, into the example; answers what they printed.</summary>
	protected string Type(params string[] lines)
	{
		string said = string.Concat(lines.Select(Host.Command));
		printed += said;
		return said;
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public void Dispose() => File.Delete(prefs);
}
