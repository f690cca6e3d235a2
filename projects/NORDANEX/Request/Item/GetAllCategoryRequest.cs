/*
 * Builds the request for xiaodian.item.getAllCategory, version 1.0. The parent category id set on
 * ParentID becomes the parentID parameter, and any extra BusinessParams are merged in after it.
 */
using System.Collections.Generic;
using NORDANEX.Response.Item;

namespace NORDANEX.Request.Item
{
    /// <summary>
    /// 获取类目
    /// </summary>
    public class GetAllCategoryRequest : BaseRequest<GetAllCategoryResponse>
    {
        /// <summary>
        /// （POST用）返回业务参数的JSON格式。
        /// </summary>
        /// <returns>业务参数的JSON格式</returns>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            // Returns the same entries as GetBusinessParams, so the JSON-for-POST path and the
            // plain path send identical parameters.
            return GetBusinessParams();
        }

        /// <summary>
        /// 父类ID
        /// </summary>
        private string _parentID;

        /// <summary>
        /// 父类ID
        /// </summary>
        public string ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns>接口名称</returns>
        public override string GetApiName()
        {
            return "xiaodian.item.getAllCategory";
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
            // ParentID is added as is, with no null or empty check, and Validate accepts any
            // value.
            dic.Add("parentID", ParentID);
            // Caller-supplied BusinessParams are added after parentID, so MDictionary.AddAll
            // decides how a duplicate key is resolved.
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
