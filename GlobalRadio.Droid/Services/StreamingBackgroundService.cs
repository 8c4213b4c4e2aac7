/*
 * Plays a radio stream from an Android service that is driven by intents. OnStartCommand reads the
 * action and whether the press came from the notification, updates the shared App.stplCur display
 * state, then calls PreparePlay, Stop or CloseApp. PreparePlay creates the MediaPlayer when
 * needed, takes a Wi-Fi lock, shows a buffering notification, decodes the station's Base64 source
 * into a URI and prepares it asynchronously. The Prepared handler starts playback, refreshes the
 * notification and records the station as recent. After each state change StartForeground rebuilds
 * the notification, so its Play or Pause button follows the player and the isconnecting flag.
 */
using System;
using System.Text;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Media;
using Android.Support.V4.App;
using Android.Net.Wifi;
using GlobalRadio.Model;
using Xamarin.Forms;

namespace GlobalRadio.Droid.Services
{
    /// <summary>
    /// The three action constants below are both the filter and the actions on the notification
    /// buttons' PendingIntents.
    /// </summary>
    [Service]
    [IntentFilter(new[] { ActionPreparePlay, ActionStop, ActionClose })]
    public class StreamingBackgroundService : Service
    {
        public const string ActionPreparePlay = "com.cybevio.action.PREPAREPLAY";
        public const string ActionStop = "com.cybevio.action.STOP";
        public const string ActionClose = "com.cybevio.action.CLOSE";

        // Created once by InitializePlayer and reused for each station through Reset; released and
        // set to null only in OnDestroy.
        MediaPlayer player;
        WifiManager wifiManager;
        // ReleaseWifiLock sets this to null, so the next AcquireWifiLock creates a fresh lock.
        WifiManager.WifiLock wifiLock;
        // True from PreparePlay until Prepared fires or Stop runs, so a stream that is still
        // buffering counts as playing.
        bool isconnecting;
        // StartForeground and both Cancel calls use this id, so there is only ever one
        // notification to replace or remove.
        const int NotificationId = 2107;
        // Set for each command from the extra that GenerateActionCompat adds; commands sent
        // without it leave the UI state to the sender.
        bool fromNotification;
        bool isFromLockscreen;

        public override void OnCreate()
        {
            base.OnCreate();
            // AcquireWifiLock needs this manager to create the lock.
            wifiManager = (WifiManager)GetSystemService(WifiService);
        }

        public override IBinder OnBind(Intent intent)
        {
            // Started-only service; returning null means no client can bind.
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (intent != null)
            {
                // A missing extra returns null, which counts as not from the notification.
                if (intent.GetStringExtra("fromNotification") == "true")
                {
                    fromNotification = true;
                }
                else
                {
                    fromNotification = false;
                }

                KeyguardManager keyguardManager = (KeyguardManager)GetSystemService(Context.KeyguardService);

                // From API 28 on, IsDeviceLocked is read; older versions use
                // InKeyguardRestrictedInputMode. The result decides whether main page animations
                // are touched.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P) 
                {
                    isFromLockscreen = keyguardManager.IsDeviceLocked;
                }
                else  
                {
                    isFromLockscreen = keyguardManager.InKeyguardRestrictedInputMode();
                }


                switch (intent.Action)
                {
                    case ActionPreparePlay:
                            
                        // A notification press runs no page code, so the service itself sets the
                        // pause icon and the "Connecting" title.
                        if (fromNotification)
                        {
                            App.stplCur.PlayPauseImage = "pause.png";
                            App.stplCur.Title = "Connecting \"" + App.stplCurTmp.Title + "\"";

                            if (!isFromLockscreen)
                            {
                                (Xamarin.Forms.Application.Current.MainPage as MainPage).StartRunningAnimation();
                            }
                        }

                        PreparePlay();
                        break;
                    case ActionStop:
                        Stop();
                        if (fromNotification)
                        {
                            App.stplCur.Title = App.stplCurTmp.Title;
                            App.stplCur.PlayPauseImage = "play.png";

                            if (!isFromLockscreen) 
                            {
                                (Xamarin.Forms.Application.Current.MainPage as MainPage).CancelAnimation();
                            }
                        }

                        // Rebuilds the notification so its button shows Play again now that the
                        // player is stopped.
                        StartForeground(false);

                        break;
                    case ActionClose:
                        // Title and icon are reset for every close, but the animation is cancelled
                        // only for notification presses.
                        CloseApp();

                        App.stplCur.Title = App.stplCurTmp.Title;
                        App.stplCur.PlayPauseImage = "play.png";

                            if(fromNotification){
                            if (!isFromLockscreen)
                            {
                                (Xamarin.Forms.Application.Current.MainPage as MainPage).CancelAnimation();
                            }
                            }
                        break;
                }
            }

            // Sticky lets the system recreate the service after killing it; that restart can pass
            // a null intent, which the check above skips.
            return StartCommandResult.Sticky;
        }


        // Looks up the entry for the current station; if there is none, copies the fields of
        // stplCurTmp into a new entry and appends it, otherwise only refreshes LastPlayed. Either
        // way the entry is saved. Being async void, the caller does not wait for the save or see
        // its exceptions.
        private async void UpdateRecentStation()
        {
            RecentStation rSt = App.ltRecentSt.FirstOrDefault(x => x.IdStation == App.stplCur.ID);

            if (rSt == null)
            {
                rSt = new RecentStation();
                rSt.IdStation = App.stplCurTmp.ID;
                rSt.LastPlayed = DateTime.Now;
                rSt.Image_data = App.stplCurTmp.Image_data;
                rSt.IsFavorite = App.stplCurTmp.IsFavorite;
                rSt.Source = App.stplCurTmp.Source;
                rSt.Title = App.stplCurTmp.Title;
                rSt.Description = App.stplCurTmp.Description;
                rSt.Genre = App.stplCurTmp.Genre;
                App.ltRecentSt.Add(rSt);
            }
            else
            {
                rSt.LastPlayed = DateTime.Now;
            }

            await App.DataUserSetting.SaveRecentStationAsync(rSt);

        }

        // The handlers are attached here once, because the player instance is kept and reset
        // rather than recreated.
        private void InitializePlayer()
        {
            player = new MediaPlayer();

            isconnecting = false;
            // Tell our player to stream music
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // API 21 and above take AudioAttributes with the Music legacy stream type; older
                // versions take SetAudioStreamType.
                var audioAttributes = new AudioAttributes.Builder().SetFlags(AudioFlags.None).SetLegacyStreamType(Stream.Music).Build();
                player.SetAudioAttributes(audioAttributes);
            }
            else
            {
                player.SetAudioStreamType(Stream.Music);
            }

            // Wake mode will be partial to keep the CPU still running under lock screen
            player.SetWakeMode(ApplicationContext, WakeLockFlags.Partial);

            // When we have prepared the song start playback
            player.Prepared += (sender, args) =>
            {
                // Replaces the "Connecting" title with the plain station title once buffering is
                // done.
                App.stplCur.Title = App.stplCurTmp.Title;
                isconnecting = false;
                player.Start();
                // Called after Start, so IsPlaying is true and the notification shows Pause.
                StartForeground(false);
                UpdateRecentStation();
            };


            // At the end of the stream, only the player is reset and the Wi-Fi lock released.
            player.Completion += (sender, args) =>
            {
                Stop();
            };

            // If we get an error, we need to reset the player
            player.Error += (sender, args) =>
            {
                // args.What is the platform's error code.
                Console.WriteLine("Error in playback resetting: " + args.What);
                Stop();
                StartForeground(false);
            };
            
        }


        private async void PreparePlay()
        {
            if (player == null)
            {
                InitializePlayer();
            }

            // A player that is playing or still preparing is stopped and reset, so it is idle
            // again and can take a new data source.
            if (player.IsPlaying || isconnecting)
            {
                player.Stop();
                player.Reset();
                ReleaseWifiLock();
            }

            try
            {
                AcquireWifiLock();
                isconnecting = true;
                // isconnecting is already true here, so the notification built now shows Pause
                // while connecting.
                StartForeground(true);

                //Decoding the source
                char[] base64Chars = App.stplCurTmp.Source.ToCharArray();
                Base64Decoder base64Decoder = new Base64Decoder(base64Chars);
                await player.SetDataSourceAsync(ApplicationContext, Android.Net.Uri.Parse(Encoding.UTF8.GetString(base64Decoder.GetDecoded())));
                // Returns at once; playback begins in the Prepared handler.
                player.PrepareAsync();
            }
            catch (Exception ex)
            {
                // Any failure in locking, decoding or setting the source ends in Stop and a
                // notification with Play.
                Console.WriteLine("Unable to start playback: " + ex);
                Stop();
                StartForeground(false);
            }

        }

        public void StartForeground(bool isBuffering = false)
        {

            // Returns without a notification below Lollipop, when there is no current station, or
            // when its image data is null.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
                return;

            if (App.stplCur == null)
                return;

            if (App.stplCur.Image_data == null)
                return;

            Intent intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.SingleTop);
            // Tapping the notification body opens MainActivity; SingleTop reuses the instance when
            // it is already on top.
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent);

            Android.Support.V4.Media.App.NotificationCompat.MediaStyle style = new Android.Support.V4.Media.App.NotificationCompat.MediaStyle();
            // Indexes 0 and 1 are the play/pause action and the close action, in the order they
            // are added below, so that order must be kept.
            style.SetShowActionsInCompactView(new int[] { 0, 1 });

            var notfBuilder = new NotificationCompat.Builder(this, App.CHANNEL_ID)
            .SetContentIntent(pendingIntent)
            .SetStyle(style)
            .SetSmallIcon(Resource.Drawable.ic_gr_notification);

            AddPlayPauseActionCompat(notfBuilder);
            notfBuilder.AddAction(GenerateActionCompat(Resource.Drawable.ic_close_notification, "Close", ActionClose));

            notfBuilder.SetOnlyAlertOnce(true);
            notfBuilder.SetContentTitle(App.menuTitle);
            if (isBuffering)
            {
                notfBuilder.SetContentText(App.stplCur.Title);
            }
            else
            {
                notfBuilder.SetContentText(App.stplCur.Title);
            }


            var notification = notfBuilder.Build();

            StartForeground(NotificationId, notification);

        }

        // Example: just after PreparePlay the player exists and isconnecting is true, so Pause is
        // added and sends ActionStop.
        void AddPlayPauseActionCompat(NotificationCompat.Builder builder)
        {
            if (player == null)
            {
                builder.AddAction(GenerateActionCompat(Resource.Drawable.ic_play_notification, "Play", ActionPreparePlay));
            }
            else
            {
                if (!player.IsPlaying && !isconnecting)
                {
                    builder.AddAction(GenerateActionCompat(Resource.Drawable.ic_play_notification, "Play", ActionPreparePlay));
                }
                else
                {
                    builder.AddAction(GenerateActionCompat(Resource.Drawable.ic_pause_notification, "Pause", ActionStop));
                }
            }
        }

        NotificationCompat.Action GenerateActionCompat(int icon, string title, string intentAction)
        {
            Intent intent = new Intent(ApplicationContext, typeof(StreamingBackgroundService));
            intent.PutExtra("fromNotification", "true");
            intent.SetAction(intentAction);
            PendingIntentFlags flags = PendingIntentFlags.UpdateCurrent;
            // Every button uses request code 1 with UpdateCurrent; the intents still give separate
            // PendingIntents because their actions differ.
            PendingIntent pendingIntent = PendingIntent.GetService(ApplicationContext, 1, intent, flags);
            return new NotificationCompat.Action.Builder(icon, title, pendingIntent).Build();
        }


        // Stops playback, removes the notification, releases the lock, leaves the foreground and
        // stops the service; OnDestroy then releases the player.
        void CloseApp()
        {
            Stop();
            NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;
            notificationManager.Cancel(NotificationId);
            ReleaseWifiLock();

            StopForeground(true);

            StopSelf();
        }

        void Stop()
        {
            // Nothing to stop before the first PreparePlay.
            if (player == null)
                return;

            if (player.IsPlaying)
            {
                player.Stop();
            }
            // Reset returns the player to idle so the same instance can take the next data source.
            player.Reset();
            isconnecting = false;
            ReleaseWifiLock();
        }

        void AcquireWifiLock()
        {
            if (wifiLock == null)
            {
                // WifiMode.Full keeps the Wi-Fi radio active while the screen is off, so the
                // stream keeps arriving.
                wifiLock = wifiManager.CreateWifiLock(WifiMode.Full, "xamarin_wifi_lock");
            }
            wifiLock.Acquire();
        }

        void ReleaseWifiLock()
        {
            // After the first release wifiLock is null, so further calls from Stop or PreparePlay
            // do nothing.
            if (wifiLock == null)
                return;

            wifiLock.Release();
            wifiLock = null;
        }


        public override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;
            notificationManager.Cancel(NotificationId);
            if (player != null)
            {
                // Releases the native player; if the service is created again, PreparePlay builds
                // a new one through InitializePlayer.
                player.Release();
                player = null;
            }

            StopForeground(true);
        }



    }
}
