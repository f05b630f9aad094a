// Stand-in for Unity's MonoBehaviour (UnityEngine): coroutines, Invoke and the messages that
// Engine sends by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Coroutine {
	internal IEnumerator routine;
	internal string name;
	internal float resumeAt;
	internal int startFrame;
	internal bool stopped;
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
public class WaitForEndOfFrame { }

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;
	internal readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal readonly List<(string name, float next, float rate)> invokes = new List<(string, float, float)>();

	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

	internal static MethodInfo Method(Type type, string name) {
		if (methods.TryGetValue((type, name), out var found)) return found;
		for (Type t = type; t != null && found == null; t = t.BaseType)
			foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && (found == null || m.GetParameters().Length < found.GetParameters().Length)) found = m;
		return methods[(type, name)] = found;
	}

	// Calls the message if this script has it; an IEnumerator result runs as a coroutine.
	internal object Send(string message, params object[] args) {
		var m = Method(GetType(), message);
		if (m == null || m.GetParameters().Length != args.Length) return null;
		object result = m.Invoke(this, args);
		if (result is IEnumerator routine) StartCoroutine(routine);
		return result;
	}

	public static void print(object message) => Debug.Log(message);

	public Coroutine StartCoroutine(IEnumerator routine) => Run(new Coroutine { routine = routine });
	public Coroutine StartCoroutine(string methodName) =>
		Run(new Coroutine { routine = (IEnumerator)Method(GetType(), methodName).Invoke(this, null), name = methodName });

	Coroutine Run(Coroutine c) {
		coroutines.Add(c);
		Step(c);
		return c;
	}

	internal void Step(Coroutine c) {
		if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
		// Any yield other than WaitForSeconds, including a Coroutine or WaitForEndOfFrame, resumes
		// on a later frame. Unity instead waits for a yielded Coroutine to finish and resumes
		// WaitForEndOfFrame in the same frame.
		c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
		c.startFrame = Engine.frame;
	}

	// A stopped coroutine leaves the list; the flag keeps this frame's pass from stepping it.
	public void StopCoroutine(string methodName) {
		foreach (var c in coroutines) if (c.name == methodName) c.stopped = true;
		coroutines.RemoveAll(c => c.stopped);
	}

	public void StopAllCoroutines() {
		foreach (var c in coroutines) c.stopped = true;
		coroutines.Clear();
	}

	public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
	public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.name == methodName);

	// Runs the coroutines and invokes that are due at this frame's time.
	internal void RunScheduled() {
		foreach (var c in coroutines.ToArray())
			if (!c.stopped && c.startFrame < Engine.frame && Time.time >= c.resumeAt) Step(c);
		foreach (var i in invokes.ToArray()) {
			int at = invokes.IndexOf(i);
			if (at < 0 || Time.time < i.next) continue;
			invokes[at] = (i.name, i.next + i.rate, i.rate);
			Method(GetType(), i.name).Invoke(this, null);
		}
	}
}
}
