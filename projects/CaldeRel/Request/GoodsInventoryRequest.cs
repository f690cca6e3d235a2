/*
 * Describes the get_goods_inventory call, whose only business parameter is goodsSkuId, with any
 * extra entries from BusinessParams merged in afterwards.
 */
using CaldeRel.Response;
using System.Collections.Generic;

namespace CaldeRel.Request
{
    /// <summary>
    /// 量贩子库存请求
    /// </summary>
    public class GoodsInventoryRequest : BaseRequest<GoodsInventoryResponse>
    {
        #region

        /// <summary>
        /// 多规格商品库存sku
        /// </summary>
        public string GoodsSkuId { get; set; }

        #endregion

        #region

        public override string GetApiName()
        {
            return "get_goods_inventory";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dic = new MDictionary();
            // A null or empty GoodsSkuId is left out of the map rather than sent as an empty
            // value.
            dic.Add("goodsSkuId", GoodsSkuId);

            if (BusinessParams != null)
            {
                dic.AddAll(BusinessParams);
            }
            return dic;
        }

        public override void Validate()
        {

        }

        #endregion
    }

}
