// Runs the game from the start through the example's scene and loop, with a fresh save and a seeded Random.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly GameHost Host;
	public readonly StringWriter Output = new StringWriter();
	public readonly string Folder;

	public Play(int seed = 1, string folder = null)
	{
		Folder = folder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		UnityEngine.Random.InitState(seed);
		Host = new GameHost(Folder, Output);
	}

	public touchHandler Game => Host.Game;
	public saveData Save => Host.Named["saveScript"].GetComponent<saveData>();
	public itemsDatabase2 Items => Host.Named["itemdata"].GetComponent<itemsDatabase2>();

	// Runs host commands, one a line; fails on a script error.
	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
		Assert.Empty(EngineHost.Errors);
		return this;
	}

	public string Text(string name) => Host.Named[name].GetComponent<TextMesh>().text;
	public bool Active(string name) => Host.Named[name].activeInHierarchy;
	public string Show(string name = null) => Host.Show(name);
}
