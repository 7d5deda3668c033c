// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour (headless, for running the game's scripts here)
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Marks engine bookkeeping that Instantiate must not copy field by field.
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class NoCloneAttribute : Attribute { }

	public class Object
	{
		[NoClone] internal bool destroyed;
		[NoClone] internal string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb)
				return la == lb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Scene.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Instantiate(original, position, rotation); }
		public static void Destroy(Object obj) { Scene.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((target is Component) ? ((Component)target).gameObject : null);
			if (go)
				go.dontDestroyOnLoad = true;
		}
	}

	public class ScriptableObject : Object { }

	public sealed class GameObject : Object
	{
		[NoClone] internal readonly List<Component> components = new List<Component>();
		[NoClone] internal bool activeFlag = true;
		[NoClone] internal bool dontDestroyOnLoad;
		[NoClone] internal Transform trans;
		string tagName = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			Attach(trans);
			Scene.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Scene.behaviours.Add((MonoBehaviour)c);
		}

		public Transform transform { get { return trans; } }
		/// <summary>
		/// This stub accepts any string as a tag, unlike Unity, which throws when the tag is not
		/// defined.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = trans; t != null; t = t.parentT)
					if (!t.go.activeFlag)
						return false;
				return !destroyed;
			}
		}
		// Unity 3.x: the object's own flag.
		public bool active
		{
			get { return activeFlag; }
			set
			{
				if (activeFlag == value)
					return;
				activeFlag = value;
				if (value && activeInHierarchy)
					Scene.AwakeHierarchy(this);
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy && !Scene.building)
				Scene.RunAwake(mb);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type)
					return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Scene.Hierarchy(this))
				if (includeInactive || g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T && !c.destroyed)
							found.Add((T)c);
			return found.ToArray();
		}

		public void SendMessage(string methodName) { Scene.SendMessage(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Scene.SendMessage(this, methodName, value, true); }

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Scene.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Scene.objects)
				if (g.tagName == tag && g.activeInHierarchy)
					return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Scene.objects)
				if (g.tagName == tag && g.activeInHierarchy)
					found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[NoClone] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUIText guiText { get { return go.guiText; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public AudioSource audio { get { return go.audio; } }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub, so setting it calls no OnEnable or OnDisable, unlike
		/// Unity's enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NoClone] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = Scene.FindMethod(GetType(), methodName, false);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = Scene.Invoke(this, m, m.GetParameters().Length == 0 ? null : new object[m.GetParameters().Length]) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public sealed class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos;
		internal Vector3 localEuler;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 scale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				Quaternion worldRot = rotation;
				if (parentT != null)
					parentT.children.Remove(this);
				parentT = value;
				if (value != null)
					value.children.Add(this);
				// World position and rotation are kept across the new parent, but localScale is
				// left unchanged, unlike Unity, which also adjusts local scale to keep the world
				// scale.
				position = world;
				if (!worldRot.IsIdentity || (value != null && !value.rotation.IsIdentity))
					rotation = worldRot;
				if (value != null && go.activeInHierarchy)
					Scene.AwakeHierarchy(go);
			}
		}

		Vector3 ToParent(Vector3 v) { return localPos + localRot * Vector3.Scale(scale, v); }
		Vector3 FromParent(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(scale.x == 0 ? 0 : v.x / scale.x, scale.y == 0 ? 0 : v.y / scale.y, scale.z == 0 ? 0 : v.z / scale.z);
		}
		Vector3 TransformPoint(Vector3 v) { v = ToParent(v); return parentT == null ? v : parentT.TransformPoint(v); }
		Vector3 InverseTransformPoint(Vector3 p) { return FromParent(parentT == null ? p : parentT.InverseTransformPoint(p)); }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return localEuler; } set { SetLocalEuler(value); } }
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set
			{
				if (parentT == null || parentT.rotation.IsIdentity)
					SetLocalEuler(value.eulerAngles);
				else
					SetLocalEuler((Quaternion.Inverse(parentT.rotation) * value).eulerAngles);
			}
		}
		public Vector3 eulerAngles
		{
			get { return (parentT == null || parentT.rotation.IsIdentity) ? localEuler : rotation.eulerAngles; }
			set
			{
				if (parentT == null || parentT.rotation.IsIdentity)
					SetLocalEuler(value);
				else
					rotation = Quaternion.Euler(value);
			}
		}
		void SetLocalEuler(Vector3 e)
		{
			localEuler = new Vector3(Mathf.Angle(e.x), Mathf.Angle(e.y), Mathf.Angle(e.z));
			localRot = Quaternion.Euler(localEuler);
		}

		// Local space: along the object's own axes.
		public void Translate(Vector3 translation)
		{
			Vector3 d = rotation * translation;
			if (rotation.IsIdentity)
				position = position + d;
			else
			{
				// On a rotated object each coordinate within 1e-5 of a whole number snaps to it in
				// this stub, which Unity's Translate does not do.
				Vector3 p = position + d;
				position = new Vector3(Mathf.Snap(p.x), Mathf.Snap(p.y), Mathf.Snap(p.z));
			}
		}
		public void Rotate(Vector3 eulerAngles) { SetLocalEuler((localRot * Quaternion.Euler(eulerAngles)).eulerAngles); }
	}
}
