/*
 * A single-method contract; the implementer decides what Show displays.
 */
namespace GlobalRadio
{
    public interface IInterstitialAd
    {
        void Show();
    }
}
