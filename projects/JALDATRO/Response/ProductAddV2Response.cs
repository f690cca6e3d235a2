/*
 * Second product-add reply; create_time is nullable here, so an absent or null value leaves it
 * null instead of failing.
 */
using JALDATRO.Common;
using System;

namespace JALDATRO.Response
{
    public class ProductAddV2Response : MELLEDORResponse
    {
        public ProductAddV2 data { get; set; }
    }


    public class ProductAddV2
    {
        public long product_id { get; set; }
        public DateTime? create_time { get; set; }
    }
}
