// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with its Awake/Start/Update messages,
// Invoke and coroutines, and Host, the frame loop that Unity itself runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		internal override void OnActivated()
		{
			if (awoken)
				return;
			awoken = true;
			Call("Awake");
		}

		internal void Call(string methodName)
		{
			Call(this, methodName);
		}

		/// <summary>Calls a method without parameters by name, private ones of base classes too.</summary>
		internal static void Call(object target, string methodName)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(target, null);
					return;
				}
			}
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Host.now + time });
		}

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Pending p = new Host.Pending { owner = this, routine = routine };
			Host.Step(p);
			return new Coroutine();
		}

		public void StopAllCoroutines()
		{
			Host.coroutines.RemoveAll(p => p.owner == this);
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host's side of the engine: runs frames and starts a new scene.
	/// </summary>
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public long frame;
		}

		// Frames of a length such as 0.1 s add up with a small rounding error.
		const double Epsilon = 1e-6;
		internal static double now;
		static long frame;
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> coroutines = new List<Pending>();

		/// <summary>Drops every object, pending call and input: a fresh, empty scene at time 0.</summary>
		public static void NewScene()
		{
			GameObject.all.Clear();
			invokes.Clear();
			coroutines.Clear();
			now = 0;
			frame = 0;
			Time.deltaTime = 0;
			Input.Clear();
			Input.mousePosition = Vector3.zero;
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			frame++;
			MonoBehaviour[] behaviours = GameObject.all.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours)
				if (b.enabled && b.awoken && !b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.enabled && b.started && b.gameObject.activeInHierarchy)
					b.Call("Update");
			foreach (Pending p in invokes.Where(p => p.due <= now + Epsilon).ToArray())
			{
				invokes.Remove(p);
				p.owner.Call(p.method);
			}
			foreach (Pending p in coroutines.ToArray())
				if (p.frame < frame && p.due <= now + Epsilon && coroutines.Remove(p))
					Step(p);
			foreach (GameObject o in GameObject.all.Where(o => o.activeInHierarchy).ToArray())
				foreach (Animator a in o.components.OfType<Animator>())
					a.time += deltaTime;
			Input.Clear();
		}

		/// <summary>Runs frames of frameLength for the given number of seconds.</summary>
		public static void Run(float seconds, float frameLength = 0.02f)
		{
			int frames = (int)Math.Round(seconds / frameLength);
			for (int i = 0; i < frames; i++)
				RunFrame(frameLength);
		}

		// Resumes a coroutine up to its next yield and queues it for when that yield is over.
		internal static void Step(Pending p)
		{
			if (!p.routine.MoveNext())
				return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = wait != null ? now + wait.seconds : now;
			p.frame = frame;
			coroutines.Add(p);
		}
	}
}
