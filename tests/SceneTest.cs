using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with cleared PlayerPrefs and no objects, and runs frames of a tenth of a second.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.Reset ();
	}

	protected static void Frames (int count)
	{
		for (int i = 0; i < count; i++) {
			Engine.Frame (0.1f);
		}
	}
}
