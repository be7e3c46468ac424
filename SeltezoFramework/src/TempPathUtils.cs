using System;
using System.IO;

namespace Seltezo.Framework.Path
{
    /// <summary>Temporary folders and file names.</summary>
    public static class TempPathUtils
    {
        /// <summary>The folder if it is set (created when missing), else the system's temporary folder.</summary>
        public static string ValidateAndGetTempFolder(string folder)
        {
            if (string.IsNullOrWhiteSpace(folder))
            {
                return System.IO.Path.GetTempPath();
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A new unique file name with the extension.</summary>
        public static string GetTempFileNameWithExtension(string extension)
        {
            return Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.');
        }
    }
}
