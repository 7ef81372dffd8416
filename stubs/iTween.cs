// A small stand-in for the iTween animation library, written from the game's calls to it
// (ScaleTo, ScaleFrom, MoveTo, RotateFrom, FadeTo, ValueTo, PunchScale and Hash).
// Each call adds one iTween component to the target. Its Update runs on Time.deltaTime
// (scaled time): it waits out the delay, then eases the value over the time and ends exactly
// on the end value, after which the component removes itself.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutElastic, easeOutExpo, easeOutSine, easeInOutSine }
	public enum LoopType { none, loop }

	enum Op { ScaleTo, ScaleFrom, MoveTo, RotateFrom, FadeTo, ValueTo, PunchScale }

	Op op;
	Hashtable args;
	float time, delay, run;
	EaseType ease;
	bool loop, isLocal, started, done;
	bool hasX, hasY, hasZ;
	Vector3 from, to;      // scale, position, angles; for PunchScale "to" holds the swing amounts
	float fromF, toF;      // alpha (FadeTo) or value (ValueTo)
	const float Slack = 1e-5f;   // absorbs float build-up from summing frame times

	// ---- building the arguments ----

	/// <summary>Key/value pairs: Hash("x", 1, "time", 0.5f, ...). Keys are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	static object Arg(Hashtable h, string key)
	{
		if (h == null) return null;
		foreach (DictionaryEntry e in h)
			if (e.Key is string k && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
				return e.Value;
		return null;
	}

	float Num(string key, float otherwise)
	{
		object v = Arg(args, key);
		return v == null ? otherwise : Convert.ToSingle(v, CultureInfo.InvariantCulture);
	}

	static T EnumArg<T>(object v, T otherwise) where T : struct, Enum
	{
		if (v is T e) return e;
		if (v is string s && Enum.TryParse(s, true, out T parsed)) return parsed;
		return otherwise;
	}

	GameObject TargetArg(string key)
	{
		object v = Arg(args, key);
		if (v is GameObject g) return g;
		if (v is Component c) return c.gameObject;
		return gameObject;
	}

	// ---- the calls ----

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Op.ScaleTo); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Op.ScaleFrom); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Op.MoveTo); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Op.RotateFrom); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Op.FadeTo); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Op.ValueTo); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Op.PunchScale); }

	static void Launch(GameObject target, Hashtable args, Op op)
	{
		if (!target) return;
		iTween t = target.AddComponent<iTween>();
		t.op = op;
		t.args = args ?? new Hashtable();
		t.time = Math.Max(0f, t.Num("time", 1f));
		t.delay = t.Num("delay", 0f);
		t.ease = EnumArg(Arg(t.args, "easetype"), EaseType.easeOutExpo);
		t.loop = EnumArg(Arg(t.args, "looptype"), LoopType.none) == LoopType.loop;
		object local = Arg(t.args, "islocal");
		t.isLocal = local != null && Convert.ToBoolean(local, CultureInfo.InvariantCulture);
		t.hasX = Arg(t.args, "x") != null;
		t.hasY = Arg(t.args, "y") != null;
		t.hasZ = Arg(t.args, "z") != null;
		if (op == Op.ScaleFrom || op == Op.RotateFrom)
		{
			// Jump to the given value now and come back to the object's own over the time.
			t.to = t.Read();
			t.from = t.Given(t.to);
			t.Write(t.from);
		}
	}

	// ---- reading and writing the tweened property ----

	int Kind()
	{
		switch (op)
		{
			case Op.ScaleTo: case Op.ScaleFrom: case Op.PunchScale: return 0;
			case Op.MoveTo: return 1;
			case Op.RotateFrom: return 2;
			default: return 3;   // FadeTo, ValueTo
		}
	}

	Vector3 Read()
	{
		if (op == Op.MoveTo) return isLocal ? transform.localPosition : transform.position;
		if (op == Op.RotateFrom) return isLocal ? transform.localEulerAngles : transform.eulerAngles;
		return transform.localScale;
	}

	void Write(Vector3 v)
	{
		if (op == Op.MoveTo) { if (isLocal) transform.localPosition = v; else transform.position = v; }
		else if (op == Op.RotateFrom) { if (isLocal) transform.localEulerAngles = v; else transform.eulerAngles = v; }
		else transform.localScale = v;
	}

	/// <summary>The given x/y/z, with the axes not given taken from baseValue.</summary>
	Vector3 Given(Vector3 baseValue)
	{
		return new Vector3(Num("x", baseValue.x), Num("y", baseValue.y), Num("z", baseValue.z));
	}

	float ReadAlpha()
	{
		GUIText text = GetComponent<GUIText>();
		if (text != null) return text.color.a;
		Graphic graphic = GetComponent<Graphic>();
		return graphic != null ? graphic.color.a : 1f;
	}

	void WriteAlpha(float a)
	{
		GUIText text = GetComponent<GUIText>();
		if (text != null) { Color c = text.color; c.a = a; text.color = c; return; }
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null) { Color c = graphic.color; c.a = a; graphic.color = c; }
	}

	// a at e = 0 and exactly b at e = 1.
	static float Lerp(float a, float b, float e) { return a * (1f - e) + b * e; }

	// ---- running ----

	void Update()
	{
		if (done) return;
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > Slack) return;
			run = Math.Max(0f, -delay);   // whatever of this frame was left after the delay
			Begin();
		}
		else run += Time.deltaTime;

		if (run < time - Slack) { Apply(run / time); return; }
		if (loop && time > 0f)
		{
			run %= time;
			Apply(run / time);
			return;
		}
		Apply(1f);
		Finish();
	}

	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
			if (!ReferenceEquals(other, this) && other && other.started && !other.done && other.Kind() == Kind())
				other.Stop();

		switch (op)
		{
			case Op.ScaleTo:
			case Op.MoveTo:
				from = Read();
				to = Given(from);
				break;
			case Op.PunchScale:
				from = Read();
				to = new Vector3(Num("x", 0f), Num("y", 0f), Num("z", 0f));
				break;
			case Op.FadeTo:
				fromF = ReadAlpha();
				toF = Num("alpha", fromF);
				break;
			case Op.ValueTo:
				fromF = Num("from", 0f);
				toF = Num("to", fromF);
				break;
		}
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		switch (op)
		{
			case Op.FadeTo:
				WriteAlpha(Lerp(fromF, toF, e));
				break;
			case Op.ValueTo:
				string onUpdate = Arg(args, "onupdate") as string;
				if (!string.IsNullOrEmpty(onUpdate))
					TargetArg("onupdatetarget").SendMessage(onUpdate, Lerp(fromF, toF, e));
				break;
			case Op.PunchScale:
				// A damped swing about the start: three swings, shrinking to nothing at p = 1.
				float swing = p >= 1f ? 0f : (float)(Math.Sin(p * 6.0 * Math.PI) * (1.0 - p) * (1.0 - p));
				Write(new Vector3(from.x + to.x * swing, from.y + to.y * swing, from.z + to.z * swing));
				break;
			default:
				// Only the axes given change.
				Vector3 v = Read();
				if (hasX) v.x = Lerp(from.x, to.x, e);
				if (hasY) v.y = Lerp(from.y, to.y, e);
				if (hasZ) v.z = Lerp(from.z, to.z, e);
				Write(v);
				break;
		}
	}

	/// <summary>Ended by a newer tween of the same kind; a punch puts the scale back first.</summary>
	void Stop()
	{
		if (op == Op.PunchScale) Write(from);
		done = true;
		Destroy(this);
	}

	void Finish()
	{
		done = true;
		string onComplete = Arg(args, "oncomplete") as string;
		if (!string.IsNullOrEmpty(onComplete))
			TargetArg("oncompletetarget").SendMessage(onComplete);
		Destroy(this);
	}

	// ---- easing: f(0) = 0 and f(1) = 1 exactly ----

	static float Ease(EaseType type, float t)
	{
		if (t <= 0f) return 0f;
		if (t >= 1f) return 1f;
		double x = t;
		switch (type)
		{
			case EaseType.easeOutSine: return (float)Math.Sin(x * Math.PI / 2.0);
			case EaseType.easeInOutSine: return (float)((1.0 - Math.Cos(x * Math.PI)) / 2.0);
			case EaseType.easeOutExpo: return (float)((1.0 - Math.Pow(2.0, -10.0 * x)) / (1.0 - Math.Pow(2.0, -10.0)));
			// Overshoots to about 1.3 at t = 1/6, then rings down onto 1.
			case EaseType.easeOutElastic: return (float)(1.0 - Math.Pow(2.0, -10.0 * x) * Math.Cos(x * 6.0 * Math.PI));
			case EaseType.easeOutBounce: return (float)Bounce(x);
			default: return t;
		}
	}

	// A fall reaching 1 at t = 0.4, then three hops of widths 0.3, 0.2 and 0.1 whose heights
	// keep the same "gravity" as the fall; the last hop lands at t = 1.
	static double Bounce(double t)
	{
		if (t < 0.4) return (t / 0.4) * (t / 0.4);
		double start = 0.4, width = 0.3;
		if (t >= 0.7) { start = 0.7; width = 0.2; }
		if (t >= 0.9) { start = 0.9; width = 0.1; }
		double u = (t - start) / width * 2.0 - 1.0;   // -1 .. 1 across the hop
		double height = (width / 0.8) * (width / 0.8);
		return 1.0 - height * (1.0 - u * u);
	}
}
