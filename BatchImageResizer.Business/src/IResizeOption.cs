/*
 * Computes each image's target size from its current size.
 */
using System.Drawing;

namespace BatchImageResizer.Business
{
    public interface IResizeOption
    {
        bool ShrinkOnly { get; set; }
        Size CalculateSize(Size aCurrentSize);
    }
}
