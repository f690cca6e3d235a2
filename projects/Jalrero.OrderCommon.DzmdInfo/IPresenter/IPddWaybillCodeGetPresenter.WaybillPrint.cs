/*
 * Declares one part of a partial presenter contract with three parallel sets of print, cancel and
 * refetch members, named with the prefixes Pdd, NotPdd and PddCJDD. Each print method takes the
 * same grouped batch, isCaiNiaoTool, sysId, isSplit and isPrintDic, so callers can switch between
 * the sets without changing their arguments. Two check methods return delivery settings and report
 * problems through a ref errorMessage.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Jalrero.API;
using System.Net.Sockets;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Controls;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.BLL;
using Renrafen.ExportApi.Lib.Lib.DeliveryApi;
using Renrafen.ExportApi.Lib.Domain;
using Jalrero.OrderCommon.Common.DictData.Dao;
using Newtonsoft.Json;
using Jalrero.OrderCommon.Common.DictData.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.PddShop;
using RenrafenDataUtil.TaobaoCourierService.LogisticsOrder.Enum;
using static Jalrero.OrderCommon.Common.DictData.Dao.TMS7LoginPddOrderInfoDao;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    /// <summary>
    /// 拼多多多电子面单
    /// </summary>
    public partial interface IPddWaybillCodeGetPresenter : IPresenterBase
    {
        void PddWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic);

        /// <summary>
        /// Cancelling here needs the printed shop and the order shop as separate ids. The NotPdd
        /// variant below needs only the waybill code and company id, and the PddCJDD variant takes
        /// a maskmallid and order code instead.
        /// </summary>
        string PddWaybillDiscard(string waybillCode, int printedShopId, int logisticscompanyid, int orderShopId);

        Bill_orders PddNewWaybillGet(Bill_orders order, int sysId);

        /// <summary>
        /// Has the same parameters as PddWaybillPrint, so the caller only has to choose which
        /// method to call.
        /// </summary>
        void NotPddWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic);

        string NotPddWaybillDiscard(string waybillCode, int logisticscompanyid);

        Bill_orders NotPddNewWaybillGet(Bill_orders order, int sysId);
        /// <summary>
        /// 拼多多账号非拼多多店铺面单打印检查
        /// </summary>
        /// <param name="logisticscompanyid"></param>
        /// <param name="orderShopId"></param>
        /// <param name="errorMessage"></param>
        /// <param name="shopIds"></param>
        /// <returns>账号分享信息</returns>
        Dictionary<int, PddWaybillDelivery> PddWaybillPrintCheck(int logisticscompanyid,int orderShopId, ref string errorMessage, IList<int> shopIds);

        /// <summary>
        /// Returns a single PddWaybillDelivery, whereas PddWaybillPrintCheck returns a map keyed by
        /// int for a list of shopIds. errorMessage is ref here too, so it must be assigned before
        /// the call.
        /// </summary>
        PddWaybillDelivery NotPddWaybillPrintCheck(int logisticscompanyid, ref string errorMessage);

        /// <summary>
        /// 拼多多超级店铺获取单号
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="isCaiNiaoTool"></param>
        /// <param name="sysId"></param>
        /// <param name="isSplit"></param>
        /// <param name="isPrintDic"></param>
        void PddCJDDWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic);
        /// <summary>
        /// 拼多多超级店铺取消单号
        /// </summary>
        /// <param name="maskmallid"></param>
        /// <param name="ordercode"></param>
        /// <param name="waybillcode"></param>
        /// <param name="logisticscompanyid"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        string PddCJDDWaybillCancel(string maskmallid, string ordercode, string waybillcode, int logisticscompanyid, int shopid);
         /// <summary>
         /// 拼多多运单重新获取
         /// </summary>
         /// <param name="order"></param>
         /// <param name="sysId"></param>
         /// <returns></returns>
        Bill_orders PddCJDDNewWaybillGet(Bill_orders order, int sysId);

    }
}
