// Stand-in for the Unity engine, written for this project: MonoBehaviour with Invoke and
// coroutines. Host.Step runs them; see Host.cs for the order within a frame.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method after the delay, even while this behaviour is disabled.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending(this, methodName, Time.now + time));
        }

        /// <summary>Runs the coroutine at once up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)Host.Find(GetType(), methodName, 0).Invoke(this, null);
            Host.Resume(new Host.Routine(this, routine));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame
    {
    }
}
