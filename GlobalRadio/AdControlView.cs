using Xamarin.Forms;

namespace GlobalRadio
{
    /// <summary>
    /// The ad banner on UWP; ads are not part of this build, so it is a plain view.
    /// </summary>
    public class AdControlView : View
    {
    }
}
