/*
 * Builds the sgoods_info call's parameters from the two goods ID fields and a field filter. It
 * then appends any extra business parameters the base class holds, after the fixed ones.
 */
using CaldeRel.Response;
using System.Collections.Generic;

namespace CaldeRel.Request
{
    public class GoodsAndSkuInfoRequest : BaseRequest<GoodsAndSkuInfoResponse>
    {
        /// <summary>
        /// 单个京东商品ID，V2版本
        /// </summary>
        public string JSgoodsId_v2 { get; set; }

        /// <summary>
        /// 单个京东商品ID,支持批量(用竖线隔开，一次最多10个)
        /// </summary>
        public string JSgoodsId { get; set; }

        /// <summary>
        /// 数据过滤字段(为空则返回商品、sku全部信息)
        /// </summary>
        public string Field { get; set; }

        public override string GetApiName()
        {
            return "sgoods_info";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("jSgoodsId", JSgoodsId);
            txtParams.Add("jSgoodsId_v2", JSgoodsId_v2);

            // An empty filter becomes "skuid", and the property itself is overwritten, so later
            // calls and readers see that value.
            if (string.IsNullOrEmpty(Field)) { Field = "skuid"; }
            txtParams.Add("Field", Field);

            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        /// <summary>
        /// No checks are made, so any combination of IDs, including none, is passed through.
        /// </summary>
        public override void Validate()
        {

        }
    }
}
