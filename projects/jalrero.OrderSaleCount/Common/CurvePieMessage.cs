/*
 * Pairs a colour with one line of legend text for a pie slice.
 */
namespace jalrero.OrderSaleCount.Common
{
    using System.Drawing;

    public class CurvePieMessage
    {
        public Color currColor { get; set; }

        public string Message { get; set; }
    }
}
