// Stand-in for the Unity engine's player loop and scene: frames on a simulated clock, level loading, Instantiate/Destroy,
// script messages, coroutines, input and mouse fed by the start (headless, for running the game's scripts here)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class EnginePlayer
{
	public static float frameTime = 1f / 30f;
	public static bool quitRequested;
	public static List<string> log = new List<string>();

	public static void RegisterLevel(string name, Action builder) { Scene.levelsByName[name] = builder; }
	public static void RegisterLevel(int index, Action builder) { Scene.levelsByIndex[index] = builder; }

	public static void Frame() { Scene.Frame(); }

	// Runs frames until that much simulated time has passed (at least one frame).
	public static void Wait(float seconds)
	{
		double end = Scene.clock + seconds - 1e-6;
		do
			Scene.Frame();
		while (Scene.clock < end);
	}

	public static void PressButton(string button) { Scene.nextButtons.Add(button); }
	public static void PressKey(KeyCode key) { Scene.nextKeys.Add(key); }
	// An input axis ("Mouse ScrollWheel", "Mouse Horizontal", "Mouse Vertical") at that value for the next frame.
	public static void MoveAxis(string axis, float value) { Scene.nextAxes[axis] = value; }

	public static bool Click(string name) { return Scene.Click(name); }
	public static bool Hover(string name) { return Scene.Hover(name); }
	public static List<string> Look() { return Scene.Look(); }
	public static void Reset() { Scene.Reset(); }
}

namespace UnityEngine
{
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> levelsByName = new Dictionary<string, Action>();
		internal static readonly Dictionary<int, Action> levelsByIndex = new Dictionary<int, Action>();
		internal static readonly HashSet<string> buttons = new HashSet<string>(), nextButtons = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>(), nextAxes = new Dictionary<string, float>();
		internal static readonly List<string> guiButtons = new List<string>(), lastGuiButtons = new List<string>(), guiLabels = new List<string>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		internal static double clock;
		internal static int frameCount;
		internal static bool inFrame, building;
		internal static string guiClick;
		static Action pendingLoad;
		static readonly List<KeyValuePair<GameObject, bool>> mouseQueue = new List<KeyValuePair<GameObject, bool>>();
		static GameObject hovered;

		// ---- the frame ----
		internal static void Frame()
		{
			if (inFrame)
				return;
			inFrame = true;
			Compact();
			frameCount++;
			// Each frame moves the clock on by the fixed frameTime, so Time.deltaTime is constant
			// here, unlike Unity, where it follows the real time each frame took.
			clock += EnginePlayer.frameTime;
			Time.deltaTime = EnginePlayer.frameTime;
			Time.time = (float)clock;
			buttons.Clear();
			buttons.UnionWith(nextButtons);
			nextButtons.Clear();
			keys.Clear();
			keys.UnionWith(nextKeys);
			nextKeys.Clear();
			axes.Clear();
			foreach (KeyValuePair<string, float> a in nextAxes)
				axes[a.Key] = a.Value;
			nextAxes.Clear();

			foreach (KeyValuePair<GameObject, bool> m in mouseQueue.ToArray())
				DeliverMouse(m.Key, m.Value);
			mouseQueue.Clear();
			if (hovered != null && (!hovered || !hovered.activeInHierarchy))
				hovered = null;
			if (hovered != null && !Reachable(hovered))
			{
				GameObject old = hovered;
				hovered = null;
				SendMouse(old, "OnMouseExit");
			}
			if (hovered != null)
				SendMouse(hovered, "OnMouseOver");

			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (b.awoken && !b.started && !b.destroyed && b.enabled && b.go.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			RunAll("Update");
			ResumeCoroutines();
			RunAll("LateUpdate");
			lastGuiButtons.Clear();
			guiLabels.Clear();
			RunAll("OnGUI");
			lastGuiButtons.AddRange(guiButtons);
			guiButtons.Clear();
			guiClick = null;

			for (int i = 0; i < pendingDestroys.Count; i++)
				DestroyNow(pendingDestroys[i]);
			pendingDestroys.Clear();
			inFrame = false;
			if (pendingLoad != null)
			{
				Action load = pendingLoad;
				pendingLoad = null;
				load();
			}
			Compact();
			buttons.Clear();
			keys.Clear();
			axes.Clear();
		}

		static void RunAll(string message)
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (b.started && b.enabled && !b.destroyed && b.go.activeInHierarchy)
					Call(b, message);
			}
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		// ---- script messages ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// The most-derived declaration of a method taking no argument (or, for messages, at most one).
		internal static MethodInfo FindMethod(Type type, string name, bool allowArgument)
		{
			Dictionary<string, MethodInfo> cache;
			if (!methodCache.TryGetValue(type, out cache))
				methodCache[type] = cache = new Dictionary<string, MethodInfo>();
			string key = allowArgument ? name + "/1" : name;
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Declared))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (allowArgument ? 1 : 0))
					{
						if (found == null || m.GetParameters().Length == 0)
							found = m;
					}
			cache[key] = found;
			return found;
		}

		internal static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
				// A Start or OnMouse message written as a coroutine runs as one.
				IEnumerator routine = result as IEnumerator;
				if (routine != null && (m.Name == "Start" || m.Name.StartsWith("OnMouse")))
					StartCoroutine(b, routine);
				return result;
			}
			catch (Exception e)
			{
				LogException(e);
				return null;
			}
		}

		internal static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = FindMethod(b.GetType(), message, false);
			if (m != null)
				Invoke(b, m, null);
		}

		// Like the engine: type, message and the first stack line (the first outside the framework, when there is one).
		internal static void LogException(Exception e)
		{
			string line = "Exception: " + e.GetType().Name + ": " + e.Message;
			if (e.StackTrace != null)
			{
				string[] frames = e.StackTrace.Split('\n');
				string frame = frames[0].Trim();
				foreach (string f in frames)
					if (!f.Trim().StartsWith("at System.") && !f.Trim().StartsWith("at Microsoft."))
					{
						frame = f.Trim();
						break;
					}
				line += " " + frame;
			}
			Debug.Write(line);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (!go || !go.activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed)
					continue;
				MethodInfo m = FindMethod(b.GetType(), name, true);
				if (m == null)
					continue;
				received = true;
				Invoke(b, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- Awake ----
		internal static void RunAwake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed)
				return;
			b.awoken = true;
			// RunAwake calls only Awake, while Unity sends OnEnable right after it.
			Call(b, "Awake");
		}

		internal static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject g in Hierarchy(child.go))
					yield return g;
		}

		// Runs pending Awake on the active part of a hierarchy, in hierarchy order (held back while a level is built).
		internal static void AwakeHierarchy(GameObject root)
		{
			if (building)
				return;
			List<MonoBehaviour> pending = new List<MonoBehaviour>();
			foreach (GameObject g in Hierarchy(root))
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && !((MonoBehaviour)c).awoken)
							pending.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in pending)
				if (b.go.activeInHierarchy)
					RunAwake(b);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			c.resumeAt = 0;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			object y = c.routine.Current;
			// Only WaitForSeconds and a nested Coroutine are recognised. Any other yielded value,
			// WaitForEndOfFrame included, resumes on a later frame after Update, whereas Unity
			// resumes WaitForEndOfFrame at the end of the same frame.
			if (y is WaitForSeconds)
				c.resumeAt = clock + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine)
				c.waitFor = (Coroutine)y;
			c.resumeFrame = frameCount;
		}

		static void ResumeCoroutines()
		{
			int n = coroutines.Count;
			for (int i = 0; i < n; i++)
			{
				Coroutine c = coroutines[i];
				if (c.done)
					continue;
				if (!c.owner || !c.owner.go.activeInHierarchy)
				{
					c.done = true;
					continue;
				}
				bool ready = c.waitFor != null ? c.waitFor.done : c.resumeAt > 0 ? clock >= c.resumeAt - 1e-6 : frameCount > c.resumeFrame;
				if (ready)
					Step(c);
			}
		}

		// ---- Instantiate ----
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject template = original as GameObject;
			// Only whole GameObjects can be cloned here. Unity also clones a component or any
			// other Object passed to Instantiate.
			if (!template)
				throw new ArgumentException("Instantiate: only GameObjects can be cloned here");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneTree(template, null, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs)
				CopyFields(p.Key, p.Value, map);
			clone.name = template.name + "(Clone)";
			// The clone is always made active, whereas Unity gives the clone the active state of
			// the original.
			clone.activeFlag = true;
			if (position.HasValue)
				clone.transform.position = position.Value;
			if (rotation.HasValue)
				clone.transform.rotation = rotation.Value;
			AwakeHierarchy(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.activeFlag = src.activeFlag;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform t = go.transform, st = src.transform;
			t.localPos = st.localPos;
			t.localEuler = st.localEuler;
			t.localRot = st.localRot;
			t.scale = st.scale;
			if (parent != null)
			{
				t.parentT = parent;
				parent.children.Add(t);
			}
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.components)
			{
				// iTween components are left off the clone, while Unity copies every component.
				if (c is Transform || c is iTween || c.destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in st.children)
				if (!child.destroyed)
					CloneTree(child.go, t, map, pairs);
			return go;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			List<FieldInfo> fields;
			if (!fieldCache.TryGetValue(src.GetType(), out fields))
			{
				fields = new List<FieldInfo>();
				for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Declared))
						if (!f.IsLiteral && !f.IsDefined(typeof(NoCloneAttribute), false))
							fields.Add(f);
				fieldCache[src.GetType()] = fields;
			}
			foreach (FieldInfo f in fields)
			{
				object keep = f.GetValue(dst);
				f.SetValue(dst, Remap(f.GetValue(src), map, keep));
			}
		}

		// References into the template's hierarchy go to the clone's; assets and other objects stay; arrays and lists are
		// copied element by element; delegates are not copied (the clone keeps its own).
		static object Remap(object value, Dictionary<Object, Object> map, object keep)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			Object o = value as Object;
			if ((object)o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(Remap(copy.GetValue(i), map, null), i);
				return copy;
			}
			Type type = value.GetType();
			if (value is Delegate)
				return keep;
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					copy.Add(Remap(item, map, null));
				return copy;
			}
			// Any other reference, a Dictionary for one, ends up shared between template and
			// clone. In Unity such a field is not serialised, so the clone keeps its own.
			return value;
		}

		// ---- Destroy ----
		internal static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (inFrame)
				pendingDestroys.Add(obj);
			else
				DestroyNow(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parentT != null)
					go.transform.parentT.children.Remove(go.transform);
				// No OnDisable or OnDestroy message is sent to the removed behaviours, unlike
				// Unity.
				foreach (GameObject g in Hierarchy(go))
				{
					g.destroyed = true;
					foreach (Component c in g.components)
						c.destroyed = true;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + comp.name + "'.");
					return;
				}
				comp.destroyed = true;
				comp.go.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		// ---- levels ----
		internal static void LoadLevel(string name, int index)
		{
			Action builder;
			bool found = name != null ? levelsByName.TryGetValue(name, out builder) : levelsByIndex.TryGetValue(index, out builder);
			if (!found)
			{
				Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Action load = () => DoLoad(name ?? index.ToString(), builder);
			if (inFrame)
				pendingLoad = load;
			else
				load();
		}

		static void DoLoad(string name, Action builder)
		{
			Application.loadedLevelName = name;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentT == null && !g.dontDestroyOnLoad)
					DestroyNow(g);
			pendingDestroys.Clear();
			Compact();
			building = true;
			try
			{
				builder();
			}
			catch (Exception e)
			{
				LogException(e);
			}
			finally
			{
				building = false;
			}
			// Only Awake runs after the level is built, and OnLevelWasLoaded is not sent, unlike
			// Unity.
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (!b.awoken && !b.destroyed && b.go.activeInHierarchy)
					RunAwake(b);
			}
		}

		// ---- mouse ----
		// What the mouse can point at: an enabled GUI text or texture on the screen, or an enabled collider not on layer 2.
		static bool Reachable(GameObject g)
		{
			if (!g || !g.activeInHierarchy)
				return false;
			Vector3 p = g.transform.position;
			foreach (Component c in g.components)
			{
				if (c is GUIElement && ((GUIElement)c).enabled && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1)
					return true;
				// Any enabled collider off layer 2 counts as under the mouse wherever it is, and a
				// GUI element counts by its position alone. Unity raycasts from the camera and
				// tests the element's screen rect, so only what is really under the cursor is hit.
				if (c is Collider && ((Collider)c).enabled && g.layer != 2)
					return true;
			}
			return false;
		}

		static GameObject Pick(string name)
		{
			foreach (GameObject g in objects)
				if (!g.destroyed && g.name == name && Reachable(g))
					return g;
			return null;
		}

		static void SendMouse(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Call((MonoBehaviour)c, message);
		}

		static void MoveMouse(GameObject target)
		{
			if (hovered != null && (!hovered || !hovered.activeInHierarchy))
				hovered = null;
			if (hovered == target)
				return;
			GameObject old = hovered;
			hovered = target;
			if (old != null)
				SendMouse(old, "OnMouseExit");
			SendMouse(target, "OnMouseEnter");
		}

		// Mouse moves and clicks are queued and delivered at the start of the next frame.
		internal static bool Hover(string name)
		{
			GameObject target = Pick(name);
			if (target == null)
				return false;
			mouseQueue.Add(new KeyValuePair<GameObject, bool>(target, false));
			return true;
		}

		internal static bool Click(string name)
		{
			GameObject target = Pick(name);
			if (target == null)
			{
				if (!lastGuiButtons.Contains(name))
					return false;
				guiClick = name;
				return true;
			}
			mouseQueue.Add(new KeyValuePair<GameObject, bool>(target, true));
			return true;
		}

		static void DeliverMouse(GameObject target, bool click)
		{
			if (!Reachable(target))
				return;
			MoveMouse(target);
			// Down and up reach the target in the same frame, and OnMouseUpAsButton and
			// OnMouseDrag are not sent. In Unity, down and up come on the frames when the button
			// is pressed and released, and a release over the same object also sends
			// OnMouseUpAsButton.
			if (click && target && target.activeInHierarchy)
				SendMouse(target, "OnMouseDown");
			if (click && target && target.activeInHierarchy)
				SendMouse(target, "OnMouseUp");
		}

		// ---- what is shown ----
		internal static List<string> Look()
		{
			// What the whole screen shows first: the level and its sky.
			List<string> lines = new List<string> { "level " + Application.loadedLevelName + " skybox=" + (RenderSettings.skybox ? RenderSettings.skybox.name : "none") + " ambient=" + RenderSettings.ambientLight };
			foreach (GameObject g in objects)
			{
				if (g.destroyed || !g.activeInHierarchy)
					continue;
				List<string> parts = new List<string>();
				Renderer r = g.GetComponent<Renderer>();
				foreach (Component c in g.components)
				{
					if (c is GUIText && ((GUIText)c).enabled)
						parts.Add("text=\"" + Escape(((GUIText)c).text) + "\" color=" + ((GUIText)c).ShownColor);
					else if (c is TextMesh && (r == null || r.enabled))
						parts.Add("text=\"" + Escape(((TextMesh)c).text) + "\"");
					else if (c is GUITexture && ((GUITexture)c).enabled)
					{
						GUITexture gt = (GUITexture)c;
						parts.Add("texture=" + (gt.texture ? gt.texture.name : "none") + " color=" + gt.color);
					}
					else if (c is Camera && ((Camera)c).enabled)
					{
						Camera cam = (Camera)c;
						parts.Add("camera rotation=" + g.transform.rotation.eulerAngles + (cam.orthographic ? " size=" + Mathf.Fmt(cam.orthographicSize) : " fov=" + Mathf.Fmt(cam.fieldOfView)));
					}
				}
				if (r != null && r.enabled)
				{
					Material m = r.mat;
					parts.Add(m ? "material=" + m.name + (m.mainTexture ? " texture=" + m.mainTexture.name : "") + " color=" + m.color + " offset=" + m.mainTextureOffset : "material=none");
				}
				if (parts.Count > 0)
					lines.Add(g.name + " " + g.transform.position + " " + string.Join(" ", parts));
			}
			foreach (string label in guiLabels)
				lines.Add("GUI label \"" + Escape(label) + "\"");
			foreach (string button in lastGuiButtons)
				lines.Add("GUI button " + button);
			return lines;
		}
		static string Escape(string s) { return s == null ? "" : s.Replace("\n", "\\n"); }

		// ---- reset ----
		internal static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed)
					DestroyNow(g);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			levelsByName.Clear();
			levelsByIndex.Clear();
			buttons.Clear();
			nextButtons.Clear();
			keys.Clear();
			nextKeys.Clear();
			axes.Clear();
			nextAxes.Clear();
			guiButtons.Clear();
			lastGuiButtons.Clear();
			guiLabels.Clear();
			guiClick = null;
			mouseQueue.Clear();
			pendingLoad = null;
			hovered = null;
			clock = 0;
			frameCount = 0;
			inFrame = building = false;
			Time.time = 0;
			Time.deltaTime = EnginePlayer.frameTime;
			Application.loadedLevelName = "";
			Screen.Reset();
			RenderSettings.Reset();
			EnginePlayer.quitRequested = false;
			EnginePlayer.log.Clear();
		}
	}
}
