using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace GlobalRadio.Droid
{
    [Activity(Label = "GlobalRadio", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            CreateNotificationChannel();
            LoadApplication(new App());
        }

        /// <summary>
        /// The streaming service posts its notification on this channel, which Android 8 and later
        /// require; it makes no sound, as its id says.
        /// </summary>
        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
                return;

            var channel = new NotificationChannel(App.CHANNEL_ID, "GlobalRadio", NotificationImportance.Low);
            channel.SetSound(null, null);
            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }
    }
}
