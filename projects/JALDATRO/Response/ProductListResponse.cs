using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    /// <summary>
    /// Older product list reply, paged by all_pages and current_page.
    /// </summary>
    public class ProductListResponse : MELLEDORResponse
    {
        /// <summary>
        /// 响应
        /// </summary>
        public ProductListData data { get; set; }
    }

    /// <summary>
    /// ProductListDataInfo is declared elsewhere. all counts every product in the time range, and
    /// count only this page.
    /// </summary>
    public class ProductListData
    {
        /// <summary>
        /// 查询时间范围内(开始～结束)商品总数
        /// </summary>
        public long all { get; set; }
        /// <summary>
        /// 查询时间范围内(开始～结束)商品总页数
        /// </summary>
        public long all_pages { get; set; }
        /// <summary>
        /// 当前页的总数
        /// </summary>
        public long count { get; set; }
        /// <summary>
        /// 当前页码
        /// </summary>
        public long current_page { get; set; }
        /// <summary>
        /// 返回值信息
        /// </summary>
        public ProductListDataInfo[] data { get; set; }
    }
}
