/*
 * Presenter contract for one waybill flow with three operations: handle a batch of orders grouped
 * under string keys, cancel one waybill number, and get a new waybill for one order. The batch
 * method returns nothing, so callers see its result only through what it changes, while cancel
 * returns a string and the refetch returns a Bill_orders.
 */
using DevExpress.XtraEditors;
using Jalrero.API;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.View;
using BeltaRel.Domain.Order;
using Newtonsoft.Json;
using ShopeeSDK;
using RenrafenDataUtil.Services.CourierService;
using RenrafenDataUtil.ViewEntity.CourierService.ShopeeCourier;
using Renrafen.ApiClient;
using Renrafen.ExportApi.Lib.Domain;
using Renrafen.ExportApi.Lib.Services;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.PddShop;
using RenrafenCommonUtil;
using RenrafenDataUtil.TaobaoCourierService.LogisticsOrder.Enum;
using System.Collections.Generic;
using System.Net.Sockets;
using static Top.Api.Response.CainiaoWaybillIiSearchResponse;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    /// <summary>
    /// 菜鸟普通电子面单
    /// </summary>
    public interface ICNWaybillCodeGetPresenter : IPresenterBase
    {
        /// <summary>
        /// dicPrintNoAndOrderList maps each string key to its list of orders, and isPrintDic is a
        /// second map of bool flags keyed by string. isSplit and isCaiNiaoTool are single switches
        /// that apply to the whole batch.
        /// </summary>
        void CNWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic);
        /// <summary>
        /// 取消电子面单号
        /// </summary>
        /// <param name="logisticsno"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        string CancelPrintedOrder(string logisticsno, int logisticscompanyid);
        Bill_orders GetNewDzmdCode(Bill_orders order, string orderCodes, int sysId);
    }
}
