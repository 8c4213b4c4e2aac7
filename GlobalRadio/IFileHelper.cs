/*
 * Three path lookups, each taking a file name and returning a path string.
 */
namespace GlobalRadio
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);

        string GetUserSettingFilePath(string filename);

        string GetdbVersionFilePath(string filename);
    }
}
