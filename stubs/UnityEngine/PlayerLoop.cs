// Stand-in for the Unity engine's player loop, coroutines and trigger messages: the host runs one frame
// at a time with Frame(), after setting the frame's touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Trigger messages come here, after LateUpdate, whereas Unity sends them in its physics step,
	/// before Update.
	/// </summary>
	public static class PlayerLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroys = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static double time;
		internal static int frame;

		// The touches of the next frame, set by the host.
		public static Touch[] touches = new Touch[0];
		// The labels and buttons that the last frame's OnGUI calls showed.
		public static List<(Rect rect, string text, bool button)> screen = new List<(Rect, string, bool)>();

		// A new, empty scene: the old one is unloaded (OnDisable), time and PlayerPrefs start again.
		public static void Reset()
		{
			foreach (Behaviour b in Behaviours().Where(b => b.enabled && b.awoken).ToList())
				Send(b, "OnDisable");
			foreach (GameObject g in objects) g.destroyed = true;
			objects = new List<GameObject>();
			coroutines = new List<Coroutine>();
			destroys = new List<Object>();
			touching = new HashSet<(Collider, Collider)>();
			screen = new List<(Rect, string, bool)>();
			touches = new Touch[0];
			time = 0;
			frame = 0;
			PlayerPrefs.values.Clear();
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			return objects.ToList().Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.components.OfType<Behaviour>().ToList()).Where(b => !b.destroyed);
		}

		static void SendToEnabled(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, message);
		}

		// Calls the script's method of that name, private ones too, if it has one.
		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m;
			Type type = c.GetType();
			if (!messages.TryGetValue((type, message), out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				messages[(type, message)] = m;
			}
			if (m != null) m.Invoke(c, args);
		}

		public static void Frame()
		{
			Input.BeginFrame(touches);
			foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (c.Due()) c.Step();
			SendToEnabled("LateUpdate");
			Triggers();
			screen = new List<(Rect, string, bool)>();
			SendToEnabled("OnGUI");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.wait is WaitForEndOfFrame) c.Step();
			coroutines.RemoveAll(c => c.done);
			Destroys();
			time += Time.deltaTime;
			frame++;
		}

		// OnTriggerEnter(other) to the scripts of both objects when two boxes start to overlap and one is a trigger.
		static void Triggers()
		{
			List<BoxCollider> boxes = Physics.Colliders().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					// No Rigidbody is asked for here, whereas Unity sends trigger messages only
					// when one of the two colliders has a Rigidbody.
					if (!a.isTrigger && !b.isTrigger) continue;
					Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
					if (amin.x >= bmax.x || bmin.x >= amax.x || amin.y >= bmax.y || bmin.y >= amax.y || amin.z >= bmax.z || bmin.z >= amax.z) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (!a.destroyed && !m.destroyed) Send(m, "OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (!b.destroyed && !m.destroyed) Send(m, "OnTriggerEnter", a);
				}
			touching = now;
		}

		static void Destroys()
		{
			foreach (Object o in destroys.ToList())
			{
				GameObject g = o as GameObject;
				if (g != null)
				{
					foreach (GameObject d in g.Tree(true).ToList())
					{
						d.destroyed = true;
						foreach (Component c in d.components) c.destroyed = true;
						objects.Remove(d);
					}
					if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				}
				else if (o is Component)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			destroys.Clear();
			coroutines.RemoveAll(c => c.owner.destroyed);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	// Runs on while its object is active, even with the behaviour disabled.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int lastFrame = -1;
		internal bool done;

		internal bool Due()
		{
			// A coroutine whose object is inactive is only paused in this stub, and it resumes
			// once the object is active again; Unity stops such coroutines for good when their
			// object is deactivated.
			if (done || lastFrame == PlayerLoop.frame || owner.destroyed || !owner.gameObject.activeInHierarchy) return false;
			if (wait is WaitForSeconds) return PlayerLoop.time + 1e-6 >= resumeAt;
			return !(wait is WaitForEndOfFrame);
		}

		internal void Step()
		{
			lastFrame = PlayerLoop.frame;
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			wait = routine.Current;
			if (wait is WaitForSeconds) resumeAt = PlayerLoop.time + ((WaitForSeconds)wait).seconds;
		}
	}
}
