/*
 * Drives the player as a user would: a fresh engine in a start scene, typed commands, and what it
 * printed. Engine state is static, so the tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static StringWriter output;

	public static void Start(string scene, string prefsFile = null, int width = 1280, int height = 800)
	{
		output = new StringWriter();
		Console.SetOut(output);
		Assert.True(Player.Start(scene, prefsFile, width, height));
	}

	/// <summary>Runs the commands; returns what they printed. A game script that throws fails the test.</summary>
	public static string Do(params string[] commands)
	{
		int from = output.ToString().Length;
		foreach (string command in commands)
			Player.Run(command);
		Engine.Write(null);
		string printed = output.ToString().Substring(from);
		Assert.DoesNotContain("Exception", printed);
		return printed;
	}

	public static string All { get { return output.ToString(); } }

	/// <summary>From the level selection screen through truck1 into level n, which must be open.</summary>
	public static string Level(int n, string prefsFile = null)
	{
		Start("levelselectionpage", prefsFile);
		string printed = Do("wait 2", "click level" + n, "click truck1", "wait 0.5");
		Assert.Contains("[scene] LEVEL" + n, printed);
		return printed;
	}

	/// <summary>Finishes levels 1 .. n-1 through the game, each from a new start and driven to its end, with prefs in a new file.</summary>
	public static string Unlock(int n)
	{
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		for (int i = 1; i < n; i++)
		{
			Level(i, prefs);
			Do("key up 12");
		}
		return prefs;
	}

	public static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go, name + " is not there");
		return go;
	}

	public static JControlledCar Truck { get { return Find("truck1(Clone)").GetComponent<JControlledCar>(); } }
}
