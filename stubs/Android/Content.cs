// Stand-in for the Android.Content, Android.Content.Res and Java.IO members that the app calls: a Context
// starts services and activities on the device stand-in, gives its system services, files and assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Android.Content
{
    public class Context
    {
        public const string WifiService = "wifi";
        public const string KeyguardService = "keyguard";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => App.Application.Context;

        public string PackageName => Phone.PackageName;

        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Phone.DataDir).FullName);

        public Res.AssetManager Assets { get; } = new Res.AssetManager();

        public object GetSystemService(string name)
        {
            switch (name)
            {
                case WifiService:
                    return Phone.WifiManager;
                case KeyguardService:
                    return new App.KeyguardManager();
                case NotificationService:
                    return Phone.NotificationManager;
                default:
                    return null;
            }
        }

        /// <summary>The service is created once (OnCreate), then gets every start (OnStartCommand).</summary>
        public ComponentName StartService(Intent service)
        {
            // In this stub the service is created and started synchronously inside this call,
            // while Android only schedules OnCreate and OnStartCommand to run later on the main
            // thread.
            if (!Phone.Services.TryGetValue(service.Component, out App.Service running))
            {
                running = (App.Service)Activator.CreateInstance(service.Component);
                Phone.Services[service.Component] = running;
                running.OnCreate();
            }
            running.OnStartCommand(service, App.StartCommandFlags.None, ++running.StartCount);
            return new ComponentName();
        }

        public void StartActivity(Intent intent)
        {
            // Only records the intent. Unlike Android, it neither opens anything nor rejects a
            // start from a non-Activity context that lacks NewTask.
            Phone.StartedActivities.Add(intent);
        }
    }

    public class ComponentName
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Type Component { get; }

        public string Action { get; set; }

        public Net.Uri Data { get; }

        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.TryGetValue(name, out string value) ? value : null;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's bundled assets, read from the device stand-in's assets folder.</summary>
    public class AssetManager
    {
        public string[] List(string path)
        {
            string dir = Path.Combine(Phone.AssetsDir, path);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName).ToArray() : new string[0];
        }

        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(Phone.AssetsDir, fileName));
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        public string AbsolutePath { get; }
    }
}
