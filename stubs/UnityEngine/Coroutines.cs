// Stand-in for Unity's coroutine types: YieldInstruction, WaitForSeconds, CustomYieldInstruction, AsyncOperation, Coroutine (UnityEngine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	// Nested IEnumerators run as sub-routines on the same stack; a routine resumes no earlier than the next frame.
	public sealed class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();

		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		int yieldFrame;
		float resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
			running.Add(this);
		}

		internal void Advance()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					done = true;
					Debug.LogException(e);
					return;
				}
				if (done) return;
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				if (top.Current is IEnumerator sub)
				{
					stack.Push(sub);
					continue;
				}
				wait = top.Current;
				yieldFrame = Time.frameCount;
				if (wait is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
		}

		bool Ready
		{
			get
			{
				if (Time.frameCount <= yieldFrame) return false;
				if (wait is WaitForSeconds) return Time.time >= resumeAt;
				if (wait is CustomYieldInstruction custom) return !custom.keepWaiting;
				if (wait is AsyncOperation op) return op.isDone;
				if (wait is Coroutine other) return other.done;
				return true;
			}
		}

		internal static void RunAll()
		{
			foreach (Coroutine c in running.ToArray())
				if (!c.done && c.Ready) c.Advance();
			running.RemoveAll(c => c.done);
		}

		internal static void StopOwnedBy(MonoBehaviour mb)
		{
			foreach (Coroutine c in running)
				if (ReferenceEquals(c.owner, mb)) c.done = true;
		}
	}
}
