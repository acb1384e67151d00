using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a cleared stand-in and builds its objects as a scene would hold them.
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Host.Reset ();
	}

	protected static GameObject Make (string name, GameObject parent) { return Program.Make (name, parent, 0, 0); }

	protected static bool Logged (string text)
	{
		foreach (string line in Host.Log)
			if (line.Contains (text))
				return true;
		return false;
	}
}
