using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine on the game's platform; Build() makes the start's scene.
/// </summary>
public abstract class SceneTest
{
	protected Scene scene;

	protected SceneTest()
	{
		Host.Reset();
		Host.platform = RuntimePlatform.Android;
	}

	protected Scene Build()
	{
		return scene = Scene.Build();
	}

	protected static void Step(float seconds = Program.FrameTime)
	{
		for (float t = 0; t < seconds; t += Program.FrameTime) Host.Step(Program.FrameTime);
	}

	protected void Click(string name)
	{
		var go = Program.find(scene, name);
		Assert.NotNull(go);
		Host.Click(go);
		Step();
	}

	protected static T Make<T>(string name = "Test") where T : Component
	{
		var go = new GameObject(name);
		return go.AddComponent<T>();
	}
}
