/*
 * Downloads a file over HTTP and writes it to the path that IFileHelper gives for the url's file
 * name, then raises the event that matches which file it was. Both public methods are async void,
 * so callers learn the outcome only through the events, which carry whether the write succeeded.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using GlobalRadio.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(Downloader))]
namespace GlobalRadio.Droid
{
    /// <summary>
    /// Saves the file at the url, under the url's file name, in the folder that IFileHelper gives,
    /// then tells whether it was saved.
    /// </summary>
    public class Downloader : IDownloader
    {
        public event EventHandler<DownloadEventArgs> OnFileVersionDownloaded;

        public event EventHandler<DownloadDatabaseEventArgs> OnFileDatabaseDownloaded;

        public async void DownloadFileVersion(string url)
        {
            // For a file that does not exist yet, GetdbVersionFilePath may first copy a bundled
            // asset of that name there, and a successful download then overwrites it.
            bool saved = await Download(url, DependencyService.Get<IFileHelper>().GetdbVersionFilePath(Path.GetFileName(url)));
            OnFileVersionDownloaded?.Invoke(this, new DownloadEventArgs(saved));
        }

        public async void DownloadFileDatabase(string url)
        {
            bool saved = await Download(url, DependencyService.Get<IFileHelper>().GetLocalFilePath(Path.GetFileName(url)));
            OnFileDatabaseDownloaded?.Invoke(this, new DownloadDatabaseEventArgs(saved));
        }

        static async Task<bool> Download(string url, string path)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    byte[] data = await client.GetByteArrayAsync(url);
                    File.WriteAllBytes(path, data);
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failure in the request or in the file write is logged and reported as false
                // rather than thrown, since an async void method has no caller to catch it.
                Console.WriteLine("Download failed: " + url + ": " + ex.Message);
                return false;
            }
        }
    }
}
