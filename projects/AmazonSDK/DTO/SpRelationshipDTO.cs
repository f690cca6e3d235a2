/*
 * Holds a SKU together with the SKUs listed as its children.
 */
using System.Collections.Generic;

namespace AmazonSDK.DTO
{
    public class SpRelationshipDTO
    {
        public string Sku { get; set; }
        public List<string> ChildSkuList { get; set; }
    }
}
