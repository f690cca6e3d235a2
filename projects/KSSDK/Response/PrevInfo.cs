/*
 * Holds four SKU strings that are read into the prevInfo property of an order line.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class PrevInfo
    {
        public string skuId { get; set; }
        public string relSkuId { get; set; }
        public string skuDesc { get; set; }
        public string skuNick { get; set; }
    }

}
