// IZhuzhuExpressCheckService: the service interface of ZhuzhuExpressCheckService, written from it and its caller (no part of this tool holds it), as the Kuaishou tool's.
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IZhuzhuExpressCheckService
    {
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
    }
}
