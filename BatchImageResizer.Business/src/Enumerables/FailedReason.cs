/*
 * Short reasons picked from a failed file's exception message.
 */
namespace BatchImageResizer.Business.Enumerables
{
       public enum FailedReason
        {
            None  =0,
            NewImageToLarge = 1,
            /// <summary>
            /// Also cancels the remaining files.
            /// </summary>
            HardDiskFull = 2,
            DeviceNotAvailable = 3,
            Unknown = 4
        }
}
