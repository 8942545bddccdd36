using System;
using System.Drawing;

namespace BatchImageResizer.Business
{
    /// <summary>
    /// Percentages are decimal so fractions like 33.3 keep their precision; 33.3% of 1000 px gives
    /// 333 px.
    /// </summary>
    public class ByPercentage : IResizeOption
    {
        public Size CalculateSize(Size aCurrentSize)
        {
            //We don't want odd lengths, how can you have 3.65 pixels?
            //We also want to have at least 1 extra pixel, so by rounding always the pixels cannot stay the same
            //Because system math rounds to even numbers, we explicitly set it to Ceiling
            int newWidth = Convert.ToInt32(Math.Ceiling(aCurrentSize.Width * (PercentageHorizontal / 100)));
            int newHeight = Convert.ToInt32(Math.Ceiling(aCurrentSize.Height * (PercentageVertical / 100)));

            Size resultSize;
            //Calculate size
            if (ShrinkOnly)
            {
                //In case one of bot the dimensions are bigger, just take the original size (we allow enlarging only one dimesion) 
                if (newWidth < aCurrentSize.Width && newHeight < aCurrentSize.Height)
                {
                    resultSize = new Size(newWidth, newHeight);
                }
                else
                {
                    resultSize = aCurrentSize;
                }
            }
            else
            {
                resultSize = new Size(newWidth, newHeight);
            }

            return resultSize;
        }

        public decimal PercentageHorizontal { get; set; }
        public decimal PercentageVertical { get; set; }
        public bool ShrinkOnly { get; set; }
    }
}
