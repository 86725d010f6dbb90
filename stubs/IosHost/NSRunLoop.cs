// Stand-in for the host's main thread run loop (Foundation.NSRunLoop): runs the work dispatched to
// the main thread, one item at a time, and reads standard input for the answers that alerts wait
// for. It stops once input has ended and no work is left.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation
{
    public partial class NSRunLoop : NSObject
    {
        /// <summary>
        /// Null until Start runs and null again once Run returns, unlike Foundation, whose main run
        /// loop always exists.
        /// </summary>
        public static NSRunLoop Main { get; private set; }

        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly Queue<string> lines = new Queue<string>();
        readonly object inputLock = new object();
        TaskCompletionSource<string> pendingLine;
        bool inputEnded;

        internal Thread Thread { get; private set; }

        internal TextWriter Output { get; private set; }

        /// <summary>Raised on the main thread after each piece of work it ran.</summary>
        internal event Action WorkDone;

        internal static NSRunLoop Start(TextReader input, TextWriter output)
        {
            var loop = new NSRunLoop { Thread = Thread.CurrentThread, Output = output };
            Main = loop;
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext(loop));
            new Thread(() => loop.ReadInput(input)) { IsBackground = true, Name = "stdin" }.Start();
            return loop;
        }

        internal void Post(Action action) => work.Add(action);

        internal bool IsMainThread => Thread.CurrentThread == Thread;

        /// <summary>The next line of input, or null once input has ended.</summary>
        internal Task<string> ReadLineAsync()
        {
            lock (inputLock)
            {
                if (lines.Count > 0)
                    return Task.FromResult(lines.Dequeue());
                if (inputEnded)
                    return Task.FromResult<string>(null);
                pendingLine = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                return pendingLine.Task;
            }
        }

        void ReadInput(TextReader input)
        {
            string line;
            do
            {
                line = input.ReadLine();
                lock (inputLock)
                {
                    if (line == null)
                        inputEnded = true;
                    else if (pendingLine == null)
                        lines.Enqueue(line);
                    var waiting = pendingLine;
                    pendingLine = null;
                    waiting?.SetResult(line);
                }
                Post(() => { });
            }
            while (line != null);
        }

        internal void Run()
        {
            while (true)
            {
                if (work.TryTake(out var action, 50))
                {
                    action();
                    WorkDone?.Invoke();
                    continue;
                }
                lock (inputLock)
                    if (inputEnded && pendingLine == null && work.Count == 0)
                        break;
            }
            WorkDone = null;
            Main = null;
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            readonly NSRunLoop loop;

            public MainThreadContext(NSRunLoop loop) { this.loop = loop; }

            public override void Post(SendOrPostCallback d, object state) => loop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (loop.IsMainThread)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim();
                loop.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
