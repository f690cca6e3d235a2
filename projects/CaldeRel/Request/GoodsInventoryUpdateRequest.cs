/*
 * Describes the update_goods_inventory call, mapping the SKU, stock figures, operation type and
 * barcode onto its parameters and merging any BusinessParams after them.
 */
using CaldeRel.Response;
using System.Collections.Generic;

namespace CaldeRel.Request
{
    /// <summary>
    /// 量贩子库存更新请求
    /// </summary>
    public class GoodsInventoryUpdateRequest : BaseRequest<GoodsInventoryUpdateResponse>
    {
        #region

        /// <summary>
        /// 商品规格id
        /// </summary>
        public string GoodsSkuId { get; set; }
        /// <summary>
        /// 商品库存变化数量
        /// </summary>
        public int GoodsOffset { get; set; }
        /// <summary>
        /// 商品库存，该参数为具体某数值
        /// </summary>
        public int GoodsStock { get; set; }
        /// <summary>
        /// 库存操作类型：1=自增，2=自减，3=等于
        /// </summary>
        public int SetType { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string GoodsNo { get; set; }

        #endregion

        #region

        public override string GetApiName()
        {
            return "update_goods_inventory";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dic = new MDictionary();
            dic.Add("goodsSkuId", GoodsSkuId);
            // The three integers are always sent, even as 0 and whichever SetType is chosen, so
            // goodsOffset and goodsStock both reach the API every time.
            dic.Add("goodsOffset", GoodsOffset);
            dic.Add("goodsStock", GoodsStock);
            dic.Add("setType", SetType);
            // GoodsNo and GoodsSkuId are string values and are omitted when null or empty.
            dic.Add("goodsNo", GoodsNo);

            if (BusinessParams != null)
            {
                // A BusinessParams key that repeats one already added makes the underlying
                // Dictionary.Add throw.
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
