/*
 * A playback contract with a prepare step and a stop, neither taking arguments.
 */
namespace GlobalRadio
{
    public interface IPlayMedia
    {
        void PreparePlayStation();

        void Stop();
    }
}
