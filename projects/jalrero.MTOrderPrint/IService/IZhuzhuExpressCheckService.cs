// IZhuzhuExpressCheckService: written from its implementer (ZhuzhuExpressCheckService.cs): its public members.
using Pdd.Api.Request;
using Pdd.Api.Util.RPC;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Map;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IZhuzhuExpressCheckService
    {
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid,ref string message);
        IList<jalrero.MTOrderPrint.DbEntity.ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
    }
}
