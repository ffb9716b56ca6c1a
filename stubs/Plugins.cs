// Replacements of two plug-ins (not the real ones): the sprite component PackedSprite, which
// records the animations it is told to play, and the DepthOfFieldScatter image effect, a
// Behaviour that draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	/// <summary>The sprite animations started, in order.</summary>
	public readonly List<string> played = new List<string>();

	public void DoAnim(string name) { played.Add(name); }
}

public class DepthOfFieldScatter : MonoBehaviour { }
