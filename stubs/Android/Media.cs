// Stand-in for Android.Media.MediaPlayer and the audio settings the app gives it: the player's states
// as on Android, with no audio; it keeps its data source so that the screen can show what plays.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Android.Media
{
    public enum Stream
    {
        Music = 3,
    }

    [Flags]
    public enum AudioFlags
    {
        None = 0,
    }

    public enum MediaError
    {
        Unknown = 1,
    }

    public class AudioAttributes
    {
        public class Builder
        {
            public Builder SetFlags(AudioFlags flags)
            {
                return this;
            }

            public Builder SetLegacyStreamType(Stream streamType)
            {
                return this;
            }

            public AudioAttributes Build()
            {
                return new AudioAttributes();
            }
        }
    }

    public class MediaPlayer
    {
        enum State { Idle, Initialized, Preparing, Prepared, Started, Stopped, End }

        State state = State.Idle;
        int generation;

        /// <summary>The player created last on the device.</summary>
        public static MediaPlayer Current { get; private set; }

        public MediaPlayer()
        {
            Current = this;
        }

        public event EventHandler Prepared;

        public event EventHandler Completion;

#pragma warning disable CS0067 // raised by a real player on a stream error; a silent one has none
        public event EventHandler<ErrorEventArgs> Error;
#pragma warning restore CS0067

        public string DataSource { get; private set; }

        public bool IsPlaying => state == State.Started;

        /// <summary>
        /// Ignores the attributes in this stub, unlike Android, which applies them to the audio the
        /// player outputs.
        /// </summary>
        public void SetAudioAttributes(AudioAttributes attributes)
        {
        }

        public void SetAudioStreamType(Stream streamtype)
        {
        }

        /// <summary>
        /// Ignores the wake mode in this stub, unlike Android, which holds a wake lock of that mode
        /// while the player plays.
        /// </summary>
        public void SetWakeMode(Context context, WakeLockFlags mode)
        {
        }

        public Task SetDataSourceAsync(Context context, Net.Uri uri)
        {
            Require(state == State.Idle, "SetDataSource");
            DataSource = uri.ToString();
            state = State.Initialized;
            return Task.CompletedTask;
        }

        /// <summary>Returns at once; Prepared comes later on the main thread, unless the player is reset first.</summary>
        public void PrepareAsync()
        {
            Require(state == State.Initialized || state == State.Stopped, "PrepareAsync");
            state = State.Preparing;
            int prepared = generation;
            Phone.Post(() =>
            {
                if (generation == prepared && state == State.Preparing)
                {
                    state = State.Prepared;
                    Prepared?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public void Start()
        {
            Require(state == State.Prepared || state == State.Started, "Start");
            state = State.Started;
        }

        public void Stop()
        {
            Require(state != State.Idle && state != State.Initialized && state != State.End, "Stop");
            state = State.Stopped;
        }

        public void Reset()
        {
            generation++;
            DataSource = null;
            state = State.Idle;
        }

        public void Release()
        {
            Reset();
            state = State.End;
        }

        void Require(bool allowed, string call)
        {
            if (!allowed)
            {
                // Throws InvalidOperationException in this stub, where the Xamarin binding of
                // MediaPlayer throws Java.Lang.IllegalStateException for a call made in the wrong
                // state.
                throw new InvalidOperationException(call + " called in state " + state);
            }
        }

        public class ErrorEventArgs : EventArgs
        {
            public MediaError What { get; set; }
        }
    }
}
