// Stand-in for the Xam.Plugin.Connectivity package, which no registry here serves: only the member
// the app calls, CrossConnectivity.Current.IsConnected, answered from this machine's network state.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }
}
