// Stand-in for MovementEffects.Timing (More Effective Coroutines): coroutines of IEnumerator<float>
// run on the stand-in frame loop. A yielded number is the game time to resume at (0 = next frame).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MovementEffects
{
	public class Timing
	{
		static readonly List<(IEnumerator<float> routine, float resumeAt, int frame)> running = new List<(IEnumerator<float>, float, int)>();

		public static IEnumerator<float> RunCoroutine(IEnumerator<float> coroutine)
		{
			Step(coroutine);
			return coroutine;
		}

		public static float WaitForSeconds(float waitTime) => Time.time + waitTime;

		public static IEnumerator<float> CallDelayed(float delay, Action action) => RunCoroutine(Delayed(delay, action));

		static IEnumerator<float> Delayed(float delay, Action action)
		{
			yield return WaitForSeconds(delay);
			action();
		}

		public static void KillAllCoroutines() => running.Clear();

		public static void KillCoroutine(IEnumerator<float> coroutine) => running.RemoveAll(entry => entry.routine == coroutine);

		static void Step(IEnumerator<float> routine)
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (more) running.Add((routine, routine.Current, Time.frameCount));
		}

		// Called by the frame loop after the Update phase.
		internal static void Tick()
		{
			foreach (var entry in running.ToList())
			{
				if (!running.Contains(entry) || entry.resumeAt > Time.time || entry.frame == Time.frameCount) continue;
				running.Remove(entry);
				Step(entry.routine);
			}
		}
	}
}
