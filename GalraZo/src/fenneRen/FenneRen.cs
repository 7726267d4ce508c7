using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace fenneRen
{
    /// <summary>
    /// Keyed thread pool: items run in the order queued on min..max worker threads. An item whose
    /// key is already waiting in the queue is not queued again, since the waiting one does the same job.
    /// </summary>
    public class FenneRen
    {
        public event ThreadErrorHandlerDelegate ThreadError;

        private readonly LinkedList<ThreadPoolWorkItem> _queue = new LinkedList<ThreadPoolWorkItem>();
        private readonly List<Thread> _threads = new List<Thread>();
        private int _busy, _maxThreads;
        private bool _running;

        public void StartThreadPool()
        {
            StartThreadPool(2, 10);
        }

        public void StartThreadPool(int minThreads, int maxThreads)
        {
            lock (_queue)
            {
                if (_running)
                    return;
                _running = true;
                _maxThreads = Math.Max(1, maxThreads);
                for (int i = 0; i < Math.Max(1, minThreads); i++)
                    addThread();
            }
        }

        public void InsertWorkItem(string key, Delegate method, object[] args)
        {
            InsertWorkItem(new ThreadPoolWorkItem(key, method, args, 0));
        }

        public void InsertWorkItem(ThreadPoolWorkItem item)
        {
            lock (_queue)
            {
                if (!_running || _queue.Any(i => i.Key == item.Key))
                    return;
                item.Queued = DateTime.Now;
                _queue.AddLast(item);
                if (_busy + _queue.Count > _threads.Count && _threads.Count < _maxThreads)
                    addThread();
                Monitor.Pulse(_queue);
            }
        }

        /// <summary>
        /// Drops the waiting items and lets each worker end after its current item.
        /// </summary>
        public void EndThreads()
        {
            lock (_queue)
            {
                _running = false;
                _queue.Clear();
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// Ends the workers, waiting up to a second in all; ones still busy after that are aborted.
        /// </summary>
        public void StopThreadPool()
        {
            EndThreads();
            Thread[] threads;
            lock (_queue)
            {
                threads = _threads.ToArray();
                _threads.Clear();
            }
            DateTime deadline = DateTime.Now.AddSeconds(1);
            foreach (Thread t in threads)
            {
                TimeSpan left = deadline - DateTime.Now;
                if (!t.Join(left > TimeSpan.Zero ? left : TimeSpan.Zero))
                    t.Abort();
            }
        }

        private void addThread()
        {
            Thread t = new Thread(worker) { IsBackground = true, Name = "FenneRen worker" };
            _threads.Add(t);
            t.Start();
        }

        private void worker()
        {
            while (true)
            {
                ThreadPoolWorkItem item;
                lock (_queue)
                {
                    while (_running && _queue.Count == 0)
                        Monitor.Wait(_queue);
                    if (!_running)
                        return;
                    item = _queue.First.Value;
                    _queue.RemoveFirst();
                    _busy++;
                }
                try
                {
                    if (item.Timeout == 0 || (DateTime.Now - item.Queued).TotalMilliseconds <= item.Timeout)
                        item.Method.DynamicInvoke(item.Args);
                }
                catch (Exception e)
                {
                    Exception error = (e is TargetInvocationException && e.InnerException != null) ? e.InnerException : e;
                    ThreadError?.Invoke(item, error);
                }
                finally
                {
                    lock (_queue)
                        _busy--;
                }
            }
        }
    }
}
