/*
 * Snapshot of batch counters sent with every progress step of every file.
 */
using System;
using BatchImageResizer.Business.Enumerables;

namespace BatchImageResizer.Business.EventArguments
{
    public class ResizeProcessStateUpdateEventArgument : EventArgs
    {
        /// <summary>
        /// True on a Failed step when a full disk or a failing device stopped the batch.
        /// </summary>
        public bool Canceled { get; private set; }
        public int WorklistNumItems { get; private set; }
        /// <summary>
        /// One-based index of the file in progress, raised before its Start step.
        /// </summary>
        public int WorklistCurrentItem { get; private set; }
        /// <summary>
        /// Files failed before this one; a file's own Failed event still shows the old count.
        /// </summary>
        public int FailedAttempts { get; private set; }
        public ResizeProgress ResizeProgress { get; private set; }

        public ResizeProcessStateUpdateEventArgument(bool aCanceled, int aWorklistNumItems, int aWorklistCurrentItem, int aFailedAttempts, ResizeProgress aResizeProgress)
            : base()
        {
            Canceled = aCanceled;
            WorklistNumItems = aWorklistNumItems;
            WorklistCurrentItem = aWorklistCurrentItem;
            FailedAttempts = aFailedAttempts;
            ResizeProgress = aResizeProgress;
        }
    }
}
