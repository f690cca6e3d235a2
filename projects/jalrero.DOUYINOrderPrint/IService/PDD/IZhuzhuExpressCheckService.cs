// IZhuzhuExpressCheckService: the service interface of this tool's ZhuzhuExpressCheckService (part 143, namespace jalrero.PDDOrderPrint), written
// from it and its presenter's calls after the Kuaishou tool's (no part holds it).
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
