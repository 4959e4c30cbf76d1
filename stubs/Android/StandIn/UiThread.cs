// Stand-in for Android's main looper: one UI thread per app process, running posted actions in order.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace AndroidStandIn
{
    sealed class UiThread
    {
        // The process a thread belongs to flows to the threads and tasks it starts.
        internal static readonly AsyncLocal<UiThread> Owner = new AsyncLocal<UiThread>();

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        int pending;

        internal UiThread(int pid)
        {
            Pid = pid;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        internal int Pid { get; }

        internal bool Dead { get; private set; }

        internal bool IsCurrent => Thread.CurrentThread == thread;

        internal bool Idle => Volatile.Read(ref pending) == 0;

        internal void Post(Action action)
        {
            if (Dead) return;
            Interlocked.Increment(ref pending);
            try { queue.Add(action); }
            catch (InvalidOperationException) { Interlocked.Decrement(ref pending); }
        }

        internal void Kill()
        {
            Dead = true;
            queue.CompleteAdding();
        }

        void Loop()
        {
            Owner.Value = this;
            SynchronizationContext.SetSynchronizationContext(new Context(this));
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                try { if (!Dead) action(); }
                catch (Exception e) { Device.Crash(e); }
                finally { Interlocked.Decrement(ref pending); }
            }
        }

        // Async continuations started on the UI thread come back to it, as with Xamarin's SyncContext.
        sealed class Context : SynchronizationContext
        {
            readonly UiThread ui;

            internal Context(UiThread ui) { this.ui = ui; }

            public override void Post(SendOrPostCallback d, object state) => ui.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Device.Invoke(() => { d(state); return 0; });

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
