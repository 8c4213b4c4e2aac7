using Android.Content;
using GlobalRadio.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(RateAndReview))]
namespace GlobalRadio.Droid
{
    /// <summary>
    /// Opens the app's page in the store.
    /// </summary>
    public class RateAndReview : IRateAndReview
    {
        public void GotoRateAndReview()
        {
            Context context = Android.App.Application.Context;
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + context.PackageName));
            // NewTask is needed because the start comes from the application context, not from an
            // Activity.
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
