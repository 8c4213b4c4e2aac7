// Stand-in for the Android device itself (not an Android API): the main thread's message queue, the
// app's private folder and bundled assets, and what the screen shows of the system (notifications,
// pages opened by other apps, running services). The launcher and the tests set and read it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace Android
{
    public static class Phone
    {
        static readonly BlockingCollection<(Action work, bool background)> queue = new BlockingCollection<(Action, bool)>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static Thread mainThread;

        /// <summary>The app's private folder.</summary>
        public static string DataDir { get; private set; }

        public static string AssetsDir { get; private set; }

        public static string PackageName { get; private set; }

        /// <summary>Installs the app found in appDir (its manifest and Assets), its data kept in dataDir.</summary>
        public static void Install(string appDir, string dataDir)
        {
            AssetsDir = Path.Combine(appDir, "Assets");
            DataDir = Path.GetFullPath(dataDir);
            PackageName = XDocument.Load(Path.Combine(appDir, "AndroidManifest.xml")).Root.Attribute("package").Value;
        }

        /// <summary>Intents of activities started through a Context, oldest first.</summary>
        public static List<Content.Intent> StartedActivities { get; } = new List<Content.Intent>();

        internal static Dictionary<Type, App.Service> Services { get; } = new Dictionary<Type, App.Service>();

        public static App.NotificationManager NotificationManager { get; } = new App.NotificationManager();

        public static Net.Wifi.WifiManager WifiManager { get; } = new Net.Wifi.WifiManager();

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        /// <summary>Makes the calling thread the main (UI) thread, with its synchronization context.</summary>
        public static void BecomeMainThread()
        {
            mainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
        }

        /// <summary>Queues work for the main thread; background work (animation frames) does not keep the app busy.</summary>
        public static void Post(Action work, bool background = false)
        {
            queue.Add((work, background));
        }

        /// <summary>
        /// Runs the main thread's queue for good. Each time nothing but background work has come for
        /// the quiet time, onIdle runs once, then again only after more work has come.
        /// </summary>
        public static void Run(Action onIdle, int quietMilliseconds = 500)
        {
            long lastWork = clock.ElapsedMilliseconds;
            bool idle = false;
            while (true)
            {
                long left = quietMilliseconds - (clock.ElapsedMilliseconds - lastWork);
                if (!idle && left <= 0)
                {
                    idle = true;
                    onIdle();
                    continue;
                }
                if (queue.TryTake(out var item, idle ? Timeout.Infinite : (int)left))
                {
                    if (!item.background)
                    {
                        lastWork = clock.ElapsedMilliseconds;
                        idle = false;
                    }
                    item.work();
                }
            }
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Phone.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                {
                    d(state);
                }
                else
                {
                    using (var done = new ManualResetEventSlim())
                    {
                        Phone.Post(() => { d(state); done.Set(); });
                        done.Wait();
                    }
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
