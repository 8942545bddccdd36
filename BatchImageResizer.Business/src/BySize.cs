using System.Drawing;

namespace BatchImageResizer.Business
{
    /// <summary>
    /// Sets an exact width and height; the aspect ratio is not kept.
    /// </summary>
    public class BySize : IResizeOption
    {
        public Size CalculateSize(Size aCurrentSize)
        {
            Size resultSize;
            //Calculate size
            if (ShrinkOnly)
            {
                //In case one of bot the dimensions are bigger, just take the original size (we allow enlarging only one dimesion)
                if (Width < aCurrentSize.Width && Height < aCurrentSize.Height)
                {
                    resultSize = new Size(Width, Height);
                }
                else
                {
                    resultSize = aCurrentSize;
                }
            }
            else
            {
                resultSize = new Size(Width, Height);
            }

            return resultSize;
        }

        public int Width { get; set; }
        public int Height { get; set; }
        public bool ShrinkOnly { get; set; }
    }
}
