using System.Collections.Generic;
using NORDANEX.Response.Item;
using NORDANEX.Domain.Item;
using Newtonsoft.Json;

namespace NORDANEX.Request.Item
{
    /// <summary>
    /// 添加一个商品
    /// </summary>
    public class AddItemRequest : BaseRequest<AddItemResponse>
    {
        /// <summary>
        /// （POST用）返回业务参数的JSON格式。
        /// </summary>
        /// <returns>业务参数的JSON格式</returns>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            // This uses the same dictionary as GetBusinessParams, so the item JSON string is sent
            // the same way for POST.
            return GetBusinessParams();
        }


        /// <summary>
        /// 商品信息
        /// </summary>
        private LannovikAddItem item;

        /// <summary>
        /// 商品信息
        /// </summary>
        public LannovikAddItem Item
        {
            get { return item; }
            set { item = value; }
        }



        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns>接口名称</returns>
        public override string GetApiName()
        {
            return "xiaodian.item.addItem";
        }

        /// <summary>
        /// 获取Api接口版本
        /// </summary>
        /// <returns>Api接口版本</returns>
        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        ///  获取业务参数集合
        /// </summary>
        /// <returns>业务参数集合</returns>
        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dic = new MDictionary();
            // The whole item travels as one JSON string under "item", using Newtonsoft defaults
            // and LannovikAddItem's member names. A null Item serializes as the text "null".
            dic.Add("item", JsonConvert.SerializeObject(this.Item));
            if (BusinessParams != null) { dic.AddAll(BusinessParams); }
            return dic;
        }

        /// <summary>
        /// 合法性校验
        /// </summary>
        public override void Validate()
        {
        }
    }
}
