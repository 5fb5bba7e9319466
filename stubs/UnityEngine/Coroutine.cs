// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// A running coroutine, returned by StartCoroutine. What it yielded decides when it resumes:
	/// null or anything else - next frame; WaitForSeconds - after that much scaled time; a Coroutine
	/// or IEnumerator (started as a nested coroutine) - when that one ends; an AsyncOperation - when done.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		int waitFrame;
		double resumeTime;
		Coroutine waitingFor;
		AsyncOperation waitingLoad;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>True when the player loop should resume it this frame.</summary>
		internal bool Ready
		{
			get
			{
				return !done && waitingFor == null && Time.frameCount > waitFrame
					&& (waitingLoad == null || waitingLoad.isDone) && Time.s_Time + 1e-6 >= resumeTime;
			}
		}

		/// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
		internal void Step()
		{
			waitingFor = null;
			waitingLoad = null;
			resumeTime = 0;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (done) return;
			if (!more) { Finish(); return; }
			waitFrame = Time.frameCount;
			object current = routine.Current;
			if (current is WaitForSeconds wait) resumeTime = Time.s_Time + wait.m_Seconds;
			else if (current is Coroutine co) waitingFor = co.done ? null : co;
			else if (current is IEnumerator nested)
			{
				Coroutine inner = owner.StartCoroutine(nested);
				waitingFor = inner == null || inner.done ? null : inner;
			}
			else if (current is AsyncOperation load) waitingLoad = load;
		}

		/// <summary>Ends it (ran out or stopped); coroutines waiting for it resume at once.</summary>
		internal void Finish()
		{
			if (done) return;
			done = true;
			PlayerLoop.coroutines.Remove(this);
			foreach (Coroutine co in PlayerLoop.coroutines.ToArray())
				if (co.waitingFor == this && !co.done) co.Step();
		}
	}
}
