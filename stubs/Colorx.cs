// Stand-in for the Colorx plug-in's colour interpolation (headless, for running the game's scripts here)
using UnityEngine;

public static class Colorx
{
	// Interpolates between the two colours by the fraction t (clamped to [0, 1]).
	public static Color Slerp(Color a, Color b, float t) { return Color.Lerp(a, b, t); }
}
