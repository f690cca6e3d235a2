// IZhuzhuExpressCheckService: written from its implementer (ZhuzhuExpressCheckService.cs, after the Mengtui tool's): its public members.
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IZhuzhuExpressCheckService
    {
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
    }
}
