/*
 * Turns play and stop requests into intents aimed at StreamingBackgroundService, each carrying its
 * request as the action, and starts the service with them. Android creates the service on the
 * first start and hands each later start to the running instance.
 */
using Android.Content;
using GlobalRadio.Droid;
using GlobalRadio.Droid.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(PlayMedia))]
namespace GlobalRadio.Droid
{
    /// <summary>
    /// Hands play and stop to the streaming service, which plays App.stplCurTmp.
    /// </summary>
    public class PlayMedia : IPlayMedia
    {
        public void PreparePlayStation()
        {
            StartService(StreamingBackgroundService.ActionPreparePlay);
        }

        public void Stop()
        {
            StartService(StreamingBackgroundService.ActionStop);
        }

        static void StartService(string action)
        {
            Context context = Android.App.Application.Context;
            Intent intent = new Intent(context, typeof(StreamingBackgroundService));
            intent.SetAction(action);
            context.StartService(intent);
        }
    }
}
