// Stand-in for the Android.App members that the app calls: activities, services, notifications,
// pending intents and the keyguard, acting on the device stand-in.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();

        public override Context ApplicationContext => this;
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        /// <summary>The device moves an activity through its lifecycle with these.</summary>
        public void Launch()
        {
            OnCreate(null);
            OnStart();
            OnResume();
        }

        public void MoveToBackground()
        {
            OnPause();
            OnStop();
        }

        public void MoveToForeground()
        {
            OnStart();
            OnResume();
        }
    }

    public enum StartCommandResult
    {
        NotSticky = 2,
        Sticky = 1,
    }

    [Flags]
    public enum StartCommandFlags
    {
        None = 0,
    }

    public abstract class Service : Context
    {
        internal int StartCount;

        public virtual void OnCreate()
        {
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public virtual void OnDestroy()
        {
        }

        /// <summary>As on Android, the service is destroyed once the current call is done; the next start creates it again.</summary>
        public void StopSelf()
        {
            Phone.Post(() =>
            {
                if (Phone.Services.Remove(GetType()))
                {
                    OnDestroy();
                }
            });
        }

        public void StartForeground(int id, Notification notification)
        {
            Phone.NotificationManager.Notify(id, notification);
            foregroundId = id;
        }

        public void StopForeground(bool removeNotification)
        {
            if (removeNotification && foregroundId != null)
            {
                Phone.NotificationManager.Cancel(foregroundId.Value);
            }
            foregroundId = null;
        }

        int? foregroundId;
    }

    /// <summary>
    /// IsDeviceLocked and InKeyguardRestrictedInputMode always give false in this stub, as if the
    /// screen were never locked, while Android reports the real lock state.
    /// </summary>
    public class KeyguardManager
    {
        public bool IsDeviceLocked => false;

        public bool InKeyguardRestrictedInputMode()
        {
            return false;
        }
    }

    public enum NotificationImportance
    {
        Low = 2,
        Default = 3,
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public Net.Uri Sound { get; private set; }

        public void SetSound(Net.Uri sound, Media.AudioAttributes audioAttributes)
        {
            // The audio attributes are ignored in this stub, while Android keeps them with the
            // sound on the channel.
            Sound = sound;
        }
    }

    public class Notification
    {
        public string ChannelId { get; internal set; }

        public string ContentTitle { get; internal set; }

        public string ContentText { get; internal set; }

        public List<Support.V4.App.NotificationCompat.Action> Actions { get; } = new List<Support.V4.App.NotificationCompat.Action>();
    }

    /// <summary>Posts, replaces and removes the notifications shown; as on Android 8 and later, a channel must exist.</summary>
    public class NotificationManager
    {
        public Dictionary<string, NotificationChannel> Channels { get; } = new Dictionary<string, NotificationChannel>();

        public SortedDictionary<int, Notification> Posted { get; } = new SortedDictionary<int, Notification>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            Channels[channel.Id] = channel;
        }

        public void Notify(int id, Notification notification)
        {
            // A missing channel throws here, while Android instead drops the notification and logs
            // an error.
            if (!Channels.ContainsKey(notification.ChannelId ?? ""))
            {
                throw new InvalidOperationException("Bad notification: no channel " + notification.ChannelId);
            }
            Posted[id] = notification;
        }

        public void Cancel(int id)
        {
            Posted.Remove(id);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
    }

    public class PendingIntent
    {
        readonly Context context;
        readonly Intent intent;
        readonly bool isService;

        PendingIntent(Context context, Intent intent, bool isService)
        {
            this.context = context;
            this.intent = intent;
            this.isService = isService;
        }

        /// <summary>
        /// The request code and flags are ignored in this stub, so every call gives a new
        /// PendingIntent. Android uses them to decide whether an existing one is reused or updated,
        /// as UpdateCurrent does.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, intent, false);
        }

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, intent, true);
        }

        /// <summary>Performs the intent, as a tap on the notification or its button does.</summary>
        public void Send()
        {
            if (isService)
            {
                context.StartService(intent);
            }
            else
            {
                context.StartActivity(intent);
            }
        }
    }
}
