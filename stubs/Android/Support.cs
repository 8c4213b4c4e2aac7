// Stand-in for the Android support library's NotificationCompat (its Builder and Action) and the media
// MediaStyle, as the app calls them: the builder makes the Notification the device stand-in shows.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public abstract class Style
        {
        }

        public class Action
        {
            internal Action(int icon, string title, PendingIntent intent)
            {
                Icon = icon;
                Title = title;
                ActionIntent = intent;
            }

            public int Icon { get; }

            public string Title { get; }

            public PendingIntent ActionIntent { get; }

            public class Builder
            {
                readonly Action action;

                public Builder(int icon, string title, PendingIntent intent)
                {
                    action = new Action(icon, title, intent);
                }

                public Action Build()
                {
                    return action;
                }
            }
        }

        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId)
            {
                notification.ChannelId = channelId;
            }

            /// <summary>
            /// Drops the intent, where the support library's builder keeps it as the notification's
            /// content intent; SetStyle, SetSmallIcon and SetOnlyAlertOnce below likewise return
            /// without keeping their argument.
            /// </summary>
            public Builder SetContentIntent(PendingIntent intent)
            {
                return this;
            }

            public Builder SetStyle(Style style)
            {
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder AddAction(Action action)
            {
                notification.Actions.Add(action);
                return this;
            }

            public Builder SetOnlyAlertOnce(bool onlyAlertOnce)
            {
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.ContentTitle = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.ContentText = text;
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }
}

namespace Android.Support.V4.Media.App
{
    public class NotificationCompat
    {
        public class MediaStyle : Android.Support.V4.App.NotificationCompat.Style
        {
            /// <summary>
            /// Drops the indices, which the real MediaStyle keeps to pick the actions shown in the
            /// compact view.
            /// </summary>
            public MediaStyle SetShowActionsInCompactView(params int[] actions)
            {
                return this;
            }
        }
    }
}
