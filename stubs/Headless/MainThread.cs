// Stand-in for the phone's main (UI) thread: one thread that runs the queued work in order, with a
// synchronization context so that the app's awaits come back to it. It counts the async void
// methods in flight (event handlers, OnAppearing) of the app last started, which tells when the app
// has settled.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Headless
{
    public sealed class MainThread
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        int running;
        Context context;

        /// <summary>Runs after each piece of work, on the main thread.</summary>
        public event Action AfterWork;

        public MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        public int PendingOperations => Volatile.Read(ref context.PendingOperations);

        /// <summary>Whether nothing is queued and nothing runs.</summary>
        public bool IsIdle => queue.Count == 0 && Volatile.Read(ref running) == 0;

        public void Post(Action action)
        {
            queue.Add(action);
        }

        public Task InvokeAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        public void Invoke(Action action)
        {
            if (IsCurrent)
                action();
            else
                InvokeAsync(action).GetAwaiter().GetResult();
        }

        /// <summary>
        /// A new context for the work of an app started anew (on the main thread): handlers of an app
        /// that was left with an alert open are not waited for.
        /// </summary>
        public void Renew()
        {
            context = new Context(this);
            SynchronizationContext.SetSynchronizationContext(context);
        }

        void Loop()
        {
            Renew();
            foreach (var action in queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref running);
                try
                {
                    action();
                    AfterWork?.Invoke();
                }
                catch (Exception e)
                {
                    // An exception escaping an async void handler ends the app on a phone; here it is
                    // reported and the phone goes on.
                    Console.Error.WriteLine("unhandled exception on the main thread: " + e);
                }
                finally
                {
                    Interlocked.Decrement(ref running);
                }
            }
        }

        sealed class Context : SynchronizationContext
        {
            readonly MainThread main;
            public int PendingOperations;

            public Context(MainThread main)
            {
                this.main = main;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                main.Post(() => callback(state));
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                main.Invoke(() => callback(state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref PendingOperations);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref PendingOperations);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
