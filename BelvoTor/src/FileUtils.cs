using System;
using System.IO;

namespace BelvoTor
{
    static class FileUtils
    {
        /// <summary>
        /// Creates an empty file, or updates the write time of an existing one.
        /// </summary>
        public static void Touch(string path)
        {
            if (File.Exists(path))
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
            else
                File.Create(path).Dispose();
        }
    }
}
