/*
 * Carries one SKU's inventory data: quantity and fulfillment as text, plus a restock date.
 */
using System;

namespace AmazonSDK.DTO
{
    public class SpInventoryDTO
    {
        public string Nums { get; set; }
        public string Fulfillment { get; set; }
        public string Sku { get; set; }
        public DateTime RestockDate { get; set; }
    }
}
