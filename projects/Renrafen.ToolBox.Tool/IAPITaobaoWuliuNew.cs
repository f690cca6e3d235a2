using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 淘宝API物流管理单据新接口：面单的分拣信息（集包地、大头笔），订单查询与销售统计工具的打印调用它
    /// </summary>
    public partial interface IAPITaobaoWuliuNew
    {
        /// <summary>
        /// 获取面单的分拣信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillIDistributeinfoResponse WlbWaybillIDistributeinfo(WlbWaybillIDistributeinfoRequest request, int shopId);
    }
}
