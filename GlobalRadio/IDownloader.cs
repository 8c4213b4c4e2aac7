/*
 * Downloads return nothing directly; each one reports completion through its matching event, with
 * the event arguments carrying the result.
 */
using System;

namespace GlobalRadio
{
    /// <summary>
    /// Download helper interface.
    /// </summary>
    public interface IDownloader
    {
        void DownloadFileVersion(string url);

        void DownloadFileDatabase(string url);

        event EventHandler<DownloadEventArgs> OnFileVersionDownloaded;

        event EventHandler<DownloadDatabaseEventArgs> OnFileDatabaseDownloaded;
    }
}
