using System.IO;

namespace Sytevo.CommonLib.Files
{
    public static class FileUtils
    {
        /// <summary>
        /// Deletes the file if it is there.
        /// </summary>
        public static void RemoveFile(string path)
        {
            if (File.Exists(path)) File.Delete(path);
        }
    }
}
