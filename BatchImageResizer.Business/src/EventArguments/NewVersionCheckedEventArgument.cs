/*
 * Carries a version check's outcome from NewVersionChecker, which BusinessLayer passes on
 * unchanged to its own subscribers.
 */
using System;

namespace BatchImageResizer.Business.EventArguments
{
 public   class NewVersionCheckedEventArgument : EventArgs
    {
        /// <summary>
        /// True only when the file's version compares above the running program's version.
        /// </summary>
        public bool HasNewVersion { get; private set; }
        public string NewVersion { get; private set; }
        public string DownloadUrl { get; private set; }

        public NewVersionCheckedEventArgument(bool aHasNewVersion, string aNewVersion, string aDownloadUrl)
            : base()
        {
            HasNewVersion = aHasNewVersion;
            NewVersion = aNewVersion;
            DownloadUrl = aDownloadUrl;
        }
    }
}
