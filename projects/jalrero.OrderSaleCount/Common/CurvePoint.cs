/*
 * Holds a float X and Y pair with a text message for one point.
 */
namespace jalrero.OrderSaleCount.Common
{
    public class CurvePoint
    {
        public float X { get; set; }

        public float Y { get; set; }

        public string Message { get; set; }
    }
}
