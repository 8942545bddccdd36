using System.IO;

namespace BatchImageResizer.Helpers
{
    /// <summary>
    /// Checks on file names typed by the user
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// True when aFileName holds no character that a file name may not contain
        /// </summary>
        public static bool ValidateFileNameCharacters(string aFileName)
        {
            return aFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
