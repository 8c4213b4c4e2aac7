using Xamarin.Forms;

namespace GlobalRadio
{
    /// <summary>
    /// The ad banner on Android and iOS; ads are not part of this build, so it is a plain view.
    /// </summary>
    public class AdMobView : View
    {
    }
}
