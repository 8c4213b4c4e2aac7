// Stand-in for the Google Mobile Ads interstitial, which is not rebuilt: it loads nothing and shows
// nothing, but raises AdLoaded after LoadAd and counts each Show, so that the screen can say an ad
// was shown.
using Android.Content;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        /// <summary>How many interstitials were shown on the device.</summary>
        public static int ShownCount { get; private set; }

        public string AdUnitId { get; set; }

        public AdListener AdListener { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            Phone.Post(() =>
            {
                IsLoaded = true;
                AdListener?.OnAdLoaded();
            });
        }

        public void Show()
        {
            if (IsLoaded)
            {
                ShownCount++;
            }
        }
    }
}
