// IZhuzhuExpressCheckService: the service interface of ZhuzhuExpressCheckService, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IZhuzhuExpressCheckService
    {
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
    }
}
