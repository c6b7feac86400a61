// Stand-in for Unity's coroutine types: YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame and
// WaitForFixedUpdate.
// A Coroutine here also holds the running state that StandIn.Host resumes on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    /// <summary>Base of the values a coroutine yields to wait.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Waits a number of simulated seconds.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        /// <summary>Seconds to wait.</summary>
        internal readonly float m_seconds;

        /// <summary>Waits p_seconds simulated seconds.</summary>
        public WaitForSeconds(float p_seconds)
        {
            m_seconds = p_seconds;
        }
    }

    /// <summary>Waits until the end of the current frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Waits until the next fixed step and its trigger messages have run; each frame here has one fixed step, before the
    /// coroutines of that frame resume.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>A running coroutine, as returned by MonoBehaviour.StartCoroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        /// <summary>What a suspended coroutine waits for.</summary>
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Other }

        /// <summary>The behaviour that started it: it ends with it.</summary>
        internal readonly MonoBehaviour m_owner;
        /// <summary>The running iterator and the nested iterators it yielded.</summary>
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        /// <summary>What it waits for.</summary>
        internal Wait m_wait;
        /// <summary>Simulated time at which a WaitForSeconds ends.</summary>
        internal double m_due;
        /// <summary>Frame in which it last yielded.</summary>
        internal long m_frame;
        /// <summary>The coroutine it waits for.</summary>
        internal Coroutine m_other;
        /// <summary>True once it ended or was stopped.</summary>
        internal bool m_done;

        /// <summary>A coroutine of p_owner running p_routine.</summary>
        internal Coroutine(MonoBehaviour p_owner, IEnumerator p_routine)
        {
            m_owner = p_owner;
            m_stack.Push(p_routine);
        }

        /// <summary>True when it may resume now (end-of-frame waits are resumed apart).</summary>
        internal bool IsReady(long p_frame, double p_now)
        {
            if (m_frame >= p_frame)
            {
                return false;
            }
            switch (m_wait)
            {
                case Wait.Seconds:
                    return m_due <= p_now + 1e-6;
                case Wait.Other:
                    return m_other.m_done;
                case Wait.EndOfFrame:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>Runs the body up to its next yield; an exception ends it and is logged.</summary>
        internal void Resume()
        {
            while (!m_done)
            {
                if (m_stack.Count == 0)
                {
                    m_done = true;
                    Host.ResumeWaiters(this);
                    return;
                }
                IEnumerator l_top = m_stack.Peek();
                bool l_moved;
                try
                {
                    l_moved = l_top.MoveNext();
                }
                catch (Exception l_exception)
                {
                    m_done = true;
                    Host.LogError(l_exception);
                    return;
                }
                if (m_done)
                {
                    return;
                }
                if (!l_moved)
                {
                    m_stack.Pop();
                    continue;
                }
                object l_yielded = l_top.Current;
                if (l_yielded is IEnumerator l_nested)
                {
                    m_stack.Push(l_nested);
                    continue;
                }
                if (l_yielded is Coroutine l_other && !l_other.m_done)
                {
                    m_wait = Wait.Other;
                    m_other = l_other;
                }
                else if (l_yielded is Coroutine)
                {
                    continue;
                }
                else if (l_yielded is WaitForSeconds l_seconds)
                {
                    m_wait = Wait.Seconds;
                    m_due = Host.Now + l_seconds.m_seconds;
                }
                else
                {
                    m_wait = l_yielded is WaitForEndOfFrame ? Wait.EndOfFrame : Wait.NextFrame;
                }
                m_frame = Host.FrameCount;
                return;
            }
        }
    }
}
