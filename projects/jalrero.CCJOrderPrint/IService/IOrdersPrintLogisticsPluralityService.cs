// IOrdersPrintLogisticsPluralityService: the interface of OrdersPrintLogisticsPluralityService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using System.Collections;
using System.Windows.Forms;
using grproLib;
using Pop;
using Pop.Mark.Render;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.HelpService;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.CaiNiao.HelpService;
using Jalrero.OrderCommon.DzmdInfo.Enum;
using Newtonsoft.Json;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.IService;
using CcjSdk.BizCommon;
using CcjSdk.BizCommon.Model;
using CcjSdk.Services.BaseCommon;
using jalrero.CCJOrderPrint.Entity;
using Jalrero.OrderCommon.DzmdInfo.Enum.Cainiao;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message);
        Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
