using System.IO;
using System.Linq;
using GlobalRadio.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(FileHelper))]
namespace GlobalRadio.Droid
{
    /// <summary>
    /// Every file lives in the app's private folder; the first time a file is asked for, the bundled
    /// asset of the same name, if there is one, is copied there.
    /// </summary>
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            return GetFilePath(filename);
        }

        public string GetUserSettingFilePath(string filename)
        {
            return GetFilePath(filename);
        }

        public string GetdbVersionFilePath(string filename)
        {
            return GetFilePath(filename);
        }

        static string GetFilePath(string filename)
        {
            var context = Android.App.Application.Context;
            string path = Path.Combine(context.FilesDir.AbsolutePath, filename);
            if (!File.Exists(path) && context.Assets.List("").Contains(filename))
            {
                using (Stream asset = context.Assets.Open(filename))
                using (FileStream file = File.Create(path))
                {
                    asset.CopyTo(file);
                }
            }
            return path;
        }
    }
}
