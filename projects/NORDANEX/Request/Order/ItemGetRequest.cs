/*
 * Requests one item's detail through xiaodian.item.get, version 1.0, sending ItemId as the itemId
 * parameter together with any extra BusinessParams.
 */
using System.Collections.Generic;
using NORDANEX.Response.Order;

namespace NORDANEX.Request.Order
{
    /// <summary>
    /// 获取单个商品的详细信息
    /// </summary>
    public class ItemGetRequest : BaseRequest<ItemGetResponse>
    {
        /// <summary>
        /// The item id stays a string and is not parsed, so any text, including null, is passed on.
        /// </summary>
        private string _itemId;
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// （POST用）返回业务参数的JSON格式。
        /// </summary>
        /// <returns>业务参数的JSON格式</returns>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            // Identical to GetBusinessParams, so the POST path carries the same itemId entry.
            return GetBusinessParams();
        }

        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns>接口名称</returns>
        public override string GetApiName()
        {
            return "xiaodian.item.get";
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
            dic.Add("itemId", ItemId);
            // BusinessParams are merged after itemId when present, and MDictionary.AddAll decides
            // what happens to a repeated key.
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
