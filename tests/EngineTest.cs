using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static (scene, PlayerPrefs, Time), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean engine, with the log caught.
/// </summary>
public abstract class EngineTest
{
	protected readonly StringWriter log = new StringWriter();

	protected EngineTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		LevelSelectionScript.mode = 0;
		Console.SetOut(log);
	}

	protected static bool Shows(string name)
	{
		return GameObject.Find(name) != null;
	}
}
