/*
 * Declares address lookups that return lists of Bean, keyed by shop and template or by logistics
 * company; GetMELLEDORAddress also fills dicAvailableNum through its ref parameter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    public interface ISendGoodsAddressService : IServiceBase
    {
        List<Bean> GetAddress(int shopId, int templateId);
        List<Bean> GetTMSAddress(int logisticscompanyid);
        List<Bean> GetPDDAddress(int shopId, int templateId);
        List<Bean> GetNotPddShopAddress(int logisticscompanyid);
        List<Bean> GetMELLEDORAddress(int shopId, int logisticsCompanyId, ref Dictionary<string, string> dicAvailableNum);
    }
}
