// Stand-in for the Android.OS, Android.Net and Android.Runtime members that the app calls.
using System;

namespace Android.OS
{
    public class Bundle
    {
    }

    public interface IBinder
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        O = 26,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    [Flags]
    public enum WakeLockFlags
    {
        Partial = 1,
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Net.Wifi
{
    public enum WifiMode
    {
        Full = 1,
    }

    /// <summary>Counts the Wi-Fi lock references held, as the device keeps the radio on while one is. As on
    /// Android, a lock is reference-counted: each Acquire needs its own Release.</summary>
    public class WifiManager
    {
        public int LocksHeld { get; private set; }

        public WifiLock CreateWifiLock(WifiMode lockType, string tag)
        {
            return new WifiLock(this);
        }

        public class WifiLock
        {
            readonly WifiManager manager;
            int held;

            internal WifiLock(WifiManager manager)
            {
                this.manager = manager;
            }

            public void Acquire()
            {
                held++;
                manager.LocksHeld++;
            }

            public void Release()
            {
                if (held > 0)
                {
                    held--;
                    manager.LocksHeld--;
                }
            }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
