/*
 * Loads a new interstitial ad on each Show call and shows it from the listener once loading
 * completes, so Show returns before any ad appears. The nested listener holds the ad it must show.
 */
using Android.Gms.Ads;
using GlobalRadio.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(AdInterstitial))]
namespace GlobalRadio.Droid
{
    /// <summary>
    /// Loads an interstitial ad and shows it as soon as it is loaded.
    /// </summary>
    public class AdInterstitial : IInterstitialAd
    {
        public void Show()
        {
            InterstitialAd ad = new InterstitialAd(Android.App.Application.Context);
            ad.AdUnitId = App.AndroidInterstitialUnitId;
            // The listener has to be set before LoadAd so that the load callback reaches it.
            ad.AdListener = new ShowWhenLoaded(ad);
            ad.LoadAd(new AdRequest.Builder().Build());
        }

        class ShowWhenLoaded : AdListener
        {
            readonly InterstitialAd ad;

            public ShowWhenLoaded(InterstitialAd ad)
            {
                this.ad = ad;
            }

            public override void OnAdLoaded()
            {
                base.OnAdLoaded();
                ad.Show();
            }
        }
    }
}
