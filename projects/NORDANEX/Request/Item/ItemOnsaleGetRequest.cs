/*
 * Builds a paged listing request for xiaodian.item.onsale.get, version 1.0. IsShelf selects the
 * shelf state to list, and PageSize and Page choose the slice. All three integers are turned into
 * strings and placed ahead of any extra BusinessParams.
 */
using NORDANEX.Response.Item;
using System;
using System.Collections.Generic;

namespace NORDANEX.Request.Item
{
    /// <summary>
    /// 获取商品信息(已下架/已上架)
    /// </summary>
    public class ItemOnsaleGetRequest : BaseRequest<ItemOnsaleGetResponse>
    {
        /// <summary>
        /// （POST用）返回业务参数的JSON格式。
        /// </summary>
        /// <returns>业务参数的JSON格式</returns>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            // Shares GetBusinessParams' result, so the POST path carries the same three paging
            // entries.
            return GetBusinessParams();
        }

        /// <summary>
        /// 商品上下架状态
        /// </summary>
        private int _isShelf;

        /// <summary>
        /// 商品上下架状态
        /// </summary>
        public int IsShelf
        {
            // An int field defaults to 0, so an unset IsShelf is still sent, as "0".
            get { return _isShelf; }
            set { _isShelf = value; }
        }

        /// <summary>
        /// 商品列表返回的记录数
        /// </summary>
        private int _pageSize;

        /// <summary>
        /// 商品列表返回的记录数
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        /// <summary>
        /// 商品分页页码
        /// </summary>
        private int _page;

        /// <summary>
        /// 商品分页页码
        /// </summary>
        public int Page
        {
            get { return _page; }
            set { _page = value; }
        }

        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns>接口名称</returns>
        public override string GetApiName()
        {
            return "xiaodian.item.onsale.get";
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
            // Each integer becomes its decimal text. For example, IsShelf = 1, PageSize = 20 and
            // Page = 2 give isShelf "1", pageSize "20" and page "2".
            dic.Add("isShelf", Convert.ToString(IsShelf));
            // All three keys are added even when left at 0. Because Validate checks nothing, a
            // PageSize of 0 or a negative Page reaches the API unchanged.
            dic.Add("pageSize", Convert.ToString(PageSize));
            dic.Add("page", Convert.ToString(Page));

            // Extra parameters are merged after the paging keys only when BusinessParams is set.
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
