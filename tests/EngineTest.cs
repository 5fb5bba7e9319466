using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: starts from a fresh engine (no objects, empty PlayerPrefs, time 0).
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		EngineHost.Reset();
	}

	/// <summary>Loads a scene and runs the frame that switches to it.</summary>
	protected static void Scene(string name)
	{
		Application.LoadLevel(name);
		EngineHost.RunFrame();
	}

	public void Dispose()
	{
		EngineHost.Reset();
	}
}
