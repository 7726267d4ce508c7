using System;

namespace fenneRen
{
    /// <summary>
    /// One call for the pool: Method(Args). Key names the job; Timeout (ms, 0 = none) is how long
    /// the item may wait in the queue before it is dropped unrun.
    /// </summary>
    public class ThreadPoolWorkItem
    {
        public readonly string Key;
        internal readonly Delegate Method;
        internal readonly object[] Args;
        internal readonly long Timeout;
        internal DateTime Queued;

        public ThreadPoolWorkItem(string key, Delegate method, object[] args, long timeout)
        {
            Key = key;
            Method = method;
            Args = args;
            Timeout = timeout;
        }
    }
}
