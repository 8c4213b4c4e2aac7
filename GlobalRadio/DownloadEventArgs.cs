using System;

namespace GlobalRadio
{
    /// <summary>
    /// Raised when the version file download ends; FileSaved tells whether the file was saved.
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        public DownloadEventArgs(bool fileSaved)
        {
            FileSaved = fileSaved;
        }

        public bool FileSaved { get; }
    }

    /// <summary>
    /// Raised when the station database download ends.
    /// </summary>
    public class DownloadDatabaseEventArgs : DownloadEventArgs
    {
        public DownloadDatabaseEventArgs(bool fileSaved) : base(fileSaved)
        {
        }
    }
}
