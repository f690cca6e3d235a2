// IZhuzhuExpressCheckService: no part of this tool holds it; written after the Kuaishou order tool's IZhuzhuExpressCheckService (projects/jalrero.KSOrderPrint/IService/IZhuzhuExpressCheckService.cs), in this tool's namespace.
// IZhuzhuExpressCheckService: the service interface of ZhuzhuExpressCheckService, written from it and its callers (no part holds it).
using KD.response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Text;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IZhuzhuExpressCheckService
    {
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
    }
}
