/*
 * Records one file's failure in the list ExecuteForFileList returns.
 */
using System;
using BatchImageResizer.Business.Enumerables;

namespace BatchImageResizer.Business
{
    /// <summary>
    /// Hold some info about a failed attempt
    /// </summary>
    public class FailedAttempt
    {
        public FailedAttempt(string aFilePath, int aFailedProcessPart, FailedReason aFailedReason, Exception aException)
        {
            FilePath = aFilePath;
            FailedProcessPart = aFailedProcessPart;
            FailedReason = aFailedReason;
            Exception = aException;
        }

        public string FilePath { get; set; }
        /// <summary>
        /// Step reached when the exception hit: 1 copy, 2 resize, 3 replace, 4 temp-file delete.
        /// </summary>
        public int FailedProcessPart { get; set; }
        public FailedReason FailedReason { get; set; }
        /// <summary>
        /// The caught exception, kept whole next to its mapped reason.
        /// </summary>
        public Exception Exception { get; set; }
        
    }
}
