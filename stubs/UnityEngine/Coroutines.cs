// Stand-in for Unity's coroutine types (Coroutine, YieldInstruction, WaitForSeconds,
// WaitForSecondsRealtime) and the stepping of a coroutine on the frame loop.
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

	public sealed class WaitForSecondsRealtime : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal Func<bool> ready;

		// Runs the coroutine up to its next wait; a yielded IEnumerator runs nested at once.
		internal void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; stack.Clear(); }
				if (!more)
				{
					if (stack.Count > 0) stack.Pop();
					if (stack.Count == 0) { done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				int frame = Time.frameCount;
				float due;
				switch (y)
				{
					case WaitForSeconds w: due = Time.time + w.seconds; ready = () => Time.time >= due; break;
					// Real time here is the loop's own count, 1/60 s a frame whatever timeScale
					// is, not the wall clock Unity waits on.
					case WaitForSecondsRealtime w: due = Time.realtimeSinceStartup + w.seconds; ready = () => Time.realtimeSinceStartup >= due; break;
					case Coroutine other: ready = () => other.done; break;
					case AsyncOperation op: ready = () => op.isDone; break;
					default: ready = () => Time.frameCount > frame; break;
				}
				return;
			}
		}
	}
}
