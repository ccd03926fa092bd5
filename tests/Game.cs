using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine and plays typed lines through the example's scenes.</summary>
public abstract class Game
{
	protected readonly StringWriter Output = new StringWriter();

	protected Game()
	{
		Host.Reset();
		Host.Out = Output;
		GameManager.Level = 0;
		RewardedVideoHandler.instance = new RewardedVideoHandler();
		Purchases.instance = new Purchases();
		Scenes.Register();
	}

	protected static void Start(string scene, int level = 0)
	{
		GameManager.Level = level;
		Host.Load(scene);
		Commands.Run(0.1f);
	}

	protected static void Play(params string[] lines)
	{
		foreach (var line in lines)
			Commands.Do(line);
	}

	protected static T Get<T>(string path) where T : Component => Commands.Find<T>(path);

	protected static bool Shown(string path) => Commands.Find<Transform>(path, false) != null;

	/// <summary>Whether the object at path looks straight at the target's world position.</summary>
	protected static bool Faces(string path, string target)
	{
		var from = Get<Transform>(path);
		var toTarget = (Get<Transform>(target).position - from.position).normalized;
		return ((from.rotation * Vector3.forward) - toTarget).magnitude < 1e-4;
	}
}
