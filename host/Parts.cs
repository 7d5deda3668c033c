// What both level builders make their objects from.
using System.Reflection;
using UnityEngine;

public static class Parts
{
	// An object at x, y, z (local to parent when there is one).
	public static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// Something the mouse can hit, with its own material and a collider.
	public static GameObject Shape(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Make(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>().material = new Material() { name = name };
		go.AddComponent<BoxCollider>();
		return go;
	}

	// The component, its art fields filled with blank placeholders named for the field.
	public static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType == typeof(Texture2D))
				f.SetValue(c, new Texture2D(64, 64) { name = f.Name });
			else if (f.FieldType == typeof(Material))
				f.SetValue(c, new Material() { name = f.Name });
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(c, new AudioClip() { name = f.Name });
		}
		return c;
	}
}
