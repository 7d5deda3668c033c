// Stand-in for the iTween 1.x tweening plug-in (static API as the game calls it), driven by the engine stand-in's clock (headless, for running the game's scripts here)
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EasingType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce,
		easeInBack, easeOutBack, easeInOutBack
	}
	/// <summary>
	/// Only none exists here, and scaleTo ignores its loopType argument; iTween itself also has
	/// loop and pingPong tweens that repeat.
	/// </summary>
	public enum LoopType { none }

	enum Kind { Move, Rotate, Scale, Fade, Color, Shake, Stab }

	Kind kind;
	float duration, delay;
	EasingType easing;
	bool begun, fromValue, done;
	double createdAt;
	Vector3 start, end;
	Color startColor, endColor;
	string callback;
	object callbackArgs;
	AudioClip clip;
	float volume;

	// ---- the static API ----
	public static void moveTo(GameObject target, float? time, float? delay, Vector3 position, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ Add(target, Kind.Move, time, delay, easing, callback, args).end = position; }

	public static void moveFrom(GameObject target, float? time, float? delay, Vector3 position, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ From(Add(target, Kind.Move, time, delay, easing, callback, args), position); }

	public static void rotateTo(GameObject target, float? time, float? delay, Vector3 rotation, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ Add(target, Kind.Rotate, time, delay, easing, callback, args).end = rotation; }

	public static void rotateFrom(GameObject target, float? time, float? delay, Vector3 rotation, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ From(Add(target, Kind.Rotate, time, delay, easing, callback, args), rotation); }

	// In full turns: each unit is 360 degrees, added to the rotation when the tween starts.
	public static void rotateBy(GameObject target, float? time, float? delay, Vector3 turns, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ Add(target, Kind.Rotate, time, delay, easing, callback, args).Relative(turns * 360f); }

	// In degrees, added to the rotation when the tween starts.
	public static void rotateAdd(GameObject target, float? time, float? delay, Vector3 degrees, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ Add(target, Kind.Rotate, time, delay, easing, callback, args).Relative(degrees); }

	public static void scaleTo(GameObject target, float? time, float? delay, Vector3 scale, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null, LoopType loopType = LoopType.none)
	{ Add(target, Kind.Scale, time, delay, easing, callback, args).end = scale; }

	public static void scaleFrom(GameObject target, float? time, float? delay, Vector3 scale, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ From(Add(target, Kind.Scale, time, delay, easing, callback, args), scale); }

	public static void fadeTo(GameObject target, float? time, float? delay, float alpha, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ Add(target, Kind.Fade, time, delay, easing, callback, args).end = new Vector3(alpha, 0, 0); }

	public static void fadeFrom(GameObject target, float? time, float? delay, float alpha, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ From(Add(target, Kind.Fade, time, delay, easing, callback, args), new Vector3(alpha, 0, 0)); }

	public static void colorTo(GameObject target, float? time, float? delay, Color color, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{ Add(target, Kind.Color, time, delay, easing, callback, args).endColor = color; }

	public static void colorFrom(GameObject target, float? time, float? delay, Color color, EasingType easing = EasingType.easeInOutCubic, string callback = null, object args = null)
	{
		iTween t = Add(target, Kind.Color, time, delay, easing, callback, args);
		t.fromValue = true;
		t.endColor = GetColor(target);
		SetColor(target, color);
	}

	// Shakes by up to amount on each axis, then returns to where it was.
	public static void shake(GameObject target, float? time, float? delay, Vector3 amount)
	{ Add(target, Kind.Shake, time, delay, EasingType.linear, null, null).end = amount; }

	// Plays the clip through the object's audio source after the delay.
	public static void stab(GameObject target, float? delay, float? volume, float? pitch, AudioClip clip)
	{
		// The pitch argument is not used here, so the clip plays at the source's own pitch;
		// iTween's stab sets the source's pitch from it.
		iTween t = Add(target, Kind.Stab, 0, delay, EasingType.linear, null, null);
		t.clip = clip;
		t.volume = volume ?? 1;
	}

	// ---- the tween ----
	static iTween Add(GameObject target, Kind kind, float? time, float? delay, EasingType easing, string callback, object args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.duration = time ?? 1f;
		t.delay = delay ?? 0f;
		t.easing = easing;
		t.callback = callback;
		t.callbackArgs = args;
		t.createdAt = Scene.clock;
		return t;
	}

	// From-tweens jump to the given value at once and go back to the current one.
	static void From(iTween t, Vector3 value)
	{
		t.fromValue = true;
		t.end = t.Read();
		t.Write(value);
	}

	bool relative;
	void Relative(Vector3 amount)
	{
		relative = true;
		end = amount;
	}

	Vector3 Read()
	{
		switch (kind)
		{
			case Kind.Move: return transform.position;
			case Kind.Rotate: return transform.eulerAngles;
			case Kind.Scale: return transform.localScale;
			case Kind.Fade: return new Vector3(GetColor(gameObject).a, 0, 0);
		}
		return transform.position;
	}

	void Write(Vector3 v)
	{
		switch (kind)
		{
			case Kind.Move: transform.position = v; break;
			case Kind.Rotate: transform.eulerAngles = v; break;
			case Kind.Scale: transform.localScale = v; break;
			case Kind.Fade:
				Color c = GetColor(gameObject);
				c.a = v.x;
				SetColor(gameObject, c);
				break;
		}
	}

	// The colour that fades and colour tweens act on: a GUIText's material, a GUITexture, or the renderer's material.
	static Color GetColor(GameObject go)
	{
		if (go.guiText)
			return go.guiText.material.color;
		if (go.guiTexture)
			return go.guiTexture.color;
		if (go.renderer && go.renderer.material)
			return go.renderer.material.color;
		return Color.white;
	}

	static void SetColor(GameObject go, Color c)
	{
		if (go.guiText)
			go.guiText.material.color = c;
		else if (go.guiTexture)
			go.guiTexture.color = c;
		else if (go.renderer && go.renderer.material)
			go.renderer.material.color = c;
	}

	// The newest tween of a kind on an object takes over from the running one: position, rotation, scale, colour (fades
	// too) and shake each apart; sounds all play. A shake keeps the rest position of the one it takes over from.
	void Begin()
	{
		begun = true;
		Vector3? rest = null;
		foreach (Component c in gameObject.components.ToArray())
		{
			iTween other = c as iTween;
			if (other == null || other == this || !other.begun || other.done || kind == Kind.Stab || Group(other.kind) != Group(kind))
				continue;
			if (kind == Kind.Shake)
				rest = other.start;
			other.done = true;
			Destroy(other);
		}
		if (kind == Kind.Color)
		{
			startColor = GetColor(gameObject);
			return;
		}
		if (kind == Kind.Shake)
		{
			start = rest ?? transform.position;
			return;
		}
		if (kind == Kind.Stab)
			return;
		start = Read();
		if (relative)
			end = start + end;
		else if (kind == Kind.Rotate)
			end = new Vector3(start.x + Delta(start.x, end.x), start.y + Delta(start.y, end.y), start.z + Delta(start.z, end.z));
	}

	static Kind Group(Kind kind) { return kind == Kind.Fade ? Kind.Color : kind; }

	// The shortest way round from a to b, in degrees.
	static float Delta(float a, float b)
	{
		float d = Mathf.Repeat(b - a, 360f);
		return d > 180f ? d - 360f : d;
	}

	void Update()
	{
		if (done)
			return;
		// Progress is measured on Scene.clock rather than by adding up Time.deltaTime, as iTween
		// does.
		double elapsed = Scene.clock - createdAt - delay;
		if (elapsed < -1e-6)
			return;
		if (!begun)
			Begin();
		if (kind == Kind.Stab)
		{
			AudioSource source = audio ?? gameObject.AddComponent<AudioSource>();
			source.PlayOneShot(clip, volume);
			Finish();
			return;
		}
		float p = duration <= 0 ? 1f : (float)Math.Min(1.0, Math.Max(0.0, elapsed / duration));
		if (elapsed >= duration - 1e-5)
			p = 1f;
		Apply(p);
		if (p >= 1f)
			Finish();
	}

	void Apply(float p)
	{
		if (kind == Kind.Shake)
		{
			if (p >= 1f)
				transform.position = start;
			else
			{
				float f = 1f - p;
				transform.position = start + new Vector3(Jitter(end.x) * f, Jitter(end.y) * f, Jitter(end.z) * f);
			}
			return;
		}
		if (kind == Kind.Color)
		{
			SetColor(gameObject, p >= 1f ? endColor : Lerp(startColor, endColor, Ease(easing, p)));
			return;
		}
		if (p >= 1f)
		{
			Write(end);
			return;
		}
		float e = Ease(easing, p);
		Write(start + (end - start) * e);
	}

	// Its own random numbers, so shaking leaves the game's Random sequence alone.
	static readonly System.Random shakeRandom = new System.Random(1);
	static float Jitter(float amount) { return (float)(shakeRandom.NextDouble() * 2 - 1) * amount; }

	static Color Lerp(Color a, Color b, float e) { return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e); }

	void Finish()
	{
		done = true;
		Destroy(this);
		if (callback != null)
		{
			if (callbackArgs != null)
				gameObject.SendMessage(callback, callbackArgs);
			else
				gameObject.SendMessage(callback);
		}
	}

	// ---- easing curves: progress 0..1 to eased 0..1 ----
	static float Ease(EasingType type, float t)
	{
		switch (type)
		{
			case EasingType.linear: return t;
			case EasingType.easeInQuad: return In(t, 2);
			case EasingType.easeOutQuad: return Out(t, 2);
			case EasingType.easeInOutQuad: return InOut(t, 2);
			case EasingType.easeInCubic: return In(t, 3);
			case EasingType.easeOutCubic: return Out(t, 3);
			case EasingType.easeInOutCubic: return InOut(t, 3);
			case EasingType.easeInQuart: return In(t, 4);
			case EasingType.easeOutQuart: return Out(t, 4);
			case EasingType.easeInOutQuart: return InOut(t, 4);
			case EasingType.easeInQuint: return In(t, 5);
			case EasingType.easeOutQuint: return Out(t, 5);
			case EasingType.easeInOutQuint: return InOut(t, 5);
			case EasingType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EasingType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EasingType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2f;
			case EasingType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
			case EasingType.easeOutExpo: return t >= 1 ? 1 : 1f - (float)Math.Pow(2, -10 * t);
			case EasingType.easeInOutExpo:
				if (t <= 0 || t >= 1)
					return t <= 0 ? 0 : 1;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
			case EasingType.easeInCirc: return 1f - (float)Math.Sqrt(1 - t * t);
			case EasingType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			case EasingType.easeInOutCirc:
				return t < 0.5f ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f : ((float)Math.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1f) / 2f;
			case EasingType.spring: return 1f - (float)(Math.Cos(4.5 * Math.PI * t) * Math.Exp(-6 * t) * (1 - t));
			case EasingType.bounce: return Bounce(t);
			case EasingType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
			case EasingType.easeOutBack: { float u = t - 1; return 1f + u * u * (2.70158f * u + 1.70158f); }
			case EasingType.easeInOutBack:
				{ float u = 2 * t, c = 2.5949095f; if (u < 1) return u * u * ((c + 1) * u - c) / 2f; u -= 2; return (u * u * ((c + 1) * u + c) + 2) / 2f; }
		}
		return t;
	}
	static float In(float t, int power) { return (float)Math.Pow(t, power); }
	static float Out(float t, int power) { return 1f - (float)Math.Pow(1 - t, power); }
	static float InOut(float t, int power) { return t < 0.5f ? (float)(Math.Pow(2, power - 1) * Math.Pow(t, power)) : 1f - (float)Math.Pow(2 - 2 * t, power) / 2f; }

	// Bounces to rest at 1, like a ball dropped onto the end value.
	static float Bounce(float t)
	{
		const float k = 7.5625f;
		if (t < 1f / 2.75f)
			return k * t * t;
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return k * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return k * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return k * t * t + 0.984375f;
	}
}
