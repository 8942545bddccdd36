/*
 * Steps reported in this order for each file; Failed ends a file that threw.
 */
namespace BatchImageResizer.Business.Enumerables
{
    public enum ResizeProgress
    {
        None =0,
        Start = 1,
        CopyOriginalFile = 2,
        Resize = 3,
        ReplaceOriginalFile = 4,
        DeleteTempFile = 5,
        Complete =6,
        Failed = 7
    }
}
