/*
 * Builds the parameters for xiaodian.item.getSkuProperties, version 1.0, which is keyed by one
 * category id. CategoryId is sent as categoryId, followed by any extra BusinessParams the caller
 * set.
 */
using System.Collections.Generic;
using NORDANEX.Response.Item;

namespace NORDANEX.Request.Item
{
    /// <summary>
    /// 获取sku属性
    /// </summary>
    public class GetSkuPropertiesRequest : BaseRequest<GetSkuPropertiesResponse>
    {
        /// <summary>
        /// （POST用）返回业务参数的JSON格式。
        /// </summary>
        /// <returns>业务参数的JSON格式</returns>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            // Delegates to GetBusinessParams, so each call yields a fresh dictionary with the same
            // entries.
            return GetBusinessParams();
        }

        /// <summary>
        /// 类目ID
        /// </summary>
        private string _categoryId;

        /// <summary>
        /// 类目ID
        /// </summary>
        public string CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns>接口名称</returns>
        public override string GetApiName()
        {
            return "xiaodian.item.getSkuProperties";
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
            // The value is passed unchanged. Validate performs no check, so a null or empty
            // CategoryId reaches the dictionary.
            dic.Add("categoryId", CategoryId);
            // Extra parameters are appended only when BusinessParams is non-null. A repeated
            // categoryId key is handled by MDictionary.AddAll.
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
