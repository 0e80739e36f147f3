using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine state is static: each test starts from an empty scene and empty prefs.</summary>
public abstract class Frame
{
	protected Frame()
	{
		EngineLoop.Reset();
		PlayerPrefs.DeleteAll();
	}
}
