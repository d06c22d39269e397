using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs in a folder of its own and the
/// services' defaults; it fails when a script throws.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected StringWriter output = new StringWriter();
	private TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerLoop.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		AFServerLib.iapEnabled = true;
		Billing.testAnswersPaid = false;
		Input.touches = new Touch[0];
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Equal(0, PlayerLoop.errors);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute(command);
	}

	protected static GameObject Object(string name)
	{
		return PlayerLoop.objects.Find(go => go.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Object(name).GetComponent<T>();
	}

	protected static List<QuestSprite> Cards()
	{
		return PlayerLoop.objects.FindAll(go => go.name.EndsWith("Card(Clone)")).ConvertAll(go => go.GetComponent<QuestSprite>());
	}

	/// <summary>SceneMain after the welcome has been seen once.</summary>
	protected static void StartMain()
	{
		PlayerPrefs.SetInt("welcome_show", 1);
		Program.Start("SceneMain");
	}
}
