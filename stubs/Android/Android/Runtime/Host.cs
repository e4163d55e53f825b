/*
 * Stand-in of the Android host's own machinery that has no public Android API: the UI thread and
 * its message queue, the loaded app (its assembly, Resource class and files), and the record of
 * what the host shows outside the app's views (toasts, snackbars, dialogs, notifications, intents
 * sent to other apps), which the device prints.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Runtime
{
    public static partial class Host
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly Thread ui;
        static int busy;

        static Host()
        {
            ui = new Thread(Loop) { IsBackground = true, Name = "main" };
            ui.Start();
        }

        static void Loop()
        {
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Errors.Add(ex);
                    Console.Error.WriteLine("E/AndroidRuntime: " + ex);
                }
                finally
                {
                    Interlocked.Decrement(ref busy);
                }
            }
        }

        public static bool IsUiThread => Thread.CurrentThread == ui;

        /// <summary>Posts an action to the UI thread's queue.</summary>
        public static void Post(Action action)
        {
            Interlocked.Increment(ref busy);
            queue.Add(action);
        }

        /// <summary>Runs an action on the UI thread and waits for it (rethrowing its failure).</summary>
        public static void Run(Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            Exception failure = null;
            using var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
                finally { done.Set(); }
            });
            done.Wait();
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>Outside work the host waits for (network calls in flight), counted by whoever starts it.</summary>
        public static int Pending;

        /// <summary>Waits until the UI queue, the thread pool and outside work have stayed idle a moment.</summary>
        public static void Settle(int timeoutMs = 15000)
        {
            var watch = Stopwatch.StartNew();
            var quietSince = -1L;
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                var idle = Volatile.Read(ref busy) == 0 && ThreadPool.PendingWorkItemCount == 0 && Volatile.Read(ref Pending) == 0 && BusyWorkers() <= OutsideWorkers;
                if (!idle)
                    quietSince = -1;
                else if (quietSince < 0)
                    quietSince = watch.ElapsedMilliseconds;
                else if (watch.ElapsedMilliseconds - quietSince > 150)
                    return;
                Thread.Sleep(10);
            }
        }

        /// <summary>Thread-pool threads kept busy outside the app (a test runner's), which Settle does not wait for; the device counts them before the app starts.</summary>
        public static int OutsideWorkers;

        /// <summary>Thread-pool threads running work now (app work items between their start and their network call), besides the caller.</summary>
        public static int BusyWorkers()
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            return max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
        }

        /// <summary>Exceptions that reached the UI thread's loop (a crash on Android).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Things the host shows outside the app's views, newest last, as text lines.</summary>
        public static readonly List<object> Shown = new List<object>();

        public static void Show(object thing)
        {
            lock (Shown)
                Shown.Add(thing);
        }

        /// <summary>Runs a part's type registrations (its internal Java.Interop.__TypeRegistrations.RegisterPackages) once, as the runtime does at start.</summary>
        public static void RegisterTypes(System.Reflection.Assembly assembly)
        {
            lock (registered)
                if (!registered.Add(assembly))
                    return;
            const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            assembly.GetType("Java.Interop.__TypeRegistrations")?.GetMethod("RegisterPackages", statics)?.Invoke(null, null);
        }
    }
}
