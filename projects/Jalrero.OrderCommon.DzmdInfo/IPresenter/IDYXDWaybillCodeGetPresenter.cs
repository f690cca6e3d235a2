/*
 * Presenter contract for a waybill flow whose run is tracked as a thread. MELLEDORWaybillPrint
 * must be called with the batch and its options before StartPrint, and isThreadAlive and
 * StopThread let the caller check and halt the run. Other members get a new waybill for one order,
 * cancel one waybill, choose a sender address from a netsite response, and read encrypted print
 * data together with its sign.
 */
using DevExpress.XtraEditors;
using JALDATRO.Request.Order;
using JALDATRO.Request.Print;
using JALDATRO.Response;
using JALDATRO.Response.Order;
using JALDATRO.Response.Print;
using JALDATRO.Search;
using jalrero.Common.HttpUtil;
using Jalrero.API;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.Common.Util;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Controls;
using System.Net.Sockets;
using Jalrero.OrderCommon.Common.DbEntity.Constract;
using Renrafen.ExportApi.Lib.Domain;
using Renrafen.ExportApi.Lib.Lib.DeliveryApi;
using Jalrero.OrderCommon.Common.DictData.Dao;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity.PddShop;
using RenrafenDataUtil.TaobaoCourierService.LogisticsOrder.Enum;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IDYXDWaybillCodeGetPresenter : IPresenterBase
    {
        /// <summary>
        /// Starts the print run that MELLEDORWaybillPrint prepared.
        /// </summary>
        void StartPrint();
        /// <summary>
        /// 判断线程是否被中断了
        /// </summary>
        /// <returns></returns>
        bool isThreadAlive();
        /// <summary>
        /// 停止线程
        /// </summary>
        void StopThread();

        /// <summary>
        /// OrderItemSplitDic is nested three levels deep: a string key, then an int key, then a
        /// string key mapped to an int count. printTool selects a PrintToolEnum value, and
        /// isOnlyGet and isPrint are separate flags; IProgressBarView.InitalView takes the same
        /// isOnlyGet flag.
        /// </summary>
        void MELLEDORWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, PrintToolEnum printTool, bool isOnlyGet, bool isPrint, bool isSplit, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);
        Bill_orders MELLEDORNewWaybillGet(Bill_orders order, int sysId);
        /// <summary>
        /// Takes shopId and printShopId as separate values, so the shop that printed a waybill can
        /// be given apart from the order's shop.
        /// </summary>
        string CancelDYWaybill(string waybillCode, int logisticsCompanyId, int shopId, int printShopId);
        /// <summary>
        /// 获取电子面单打印的寄件地址实体，根据此店铺什么都没设置和失效判断，是否需要重新设置寄件账号和地址
        /// </summary>
        /// <param name="response">电子面单网点接口返回的所有网点类</param>
        /// <param name="sendAddress">此店铺开启交易设置形式下的寄件地址Id</param>
        /// <param name="orderCount">订单数量</param>
        /// <param name="isOpen">默认未开启</param>
        /// <param name="isEnough">面单是否足够</param>
        /// <param name="isFindAddress">是否找到对应网点</param>
        /// <returns></returns>
        MELLEDORWaybillDelivery GetMELLEDORSendAddress(LogisticsListShopNetsiteResponse response, string sendAddress, int orderCount, ref bool isOpen, ref bool isEnough, ref bool isFindAddress);
        /// <summary>
        /// Returns a bool. encryptedData and sign are ref parameters, so they must be assigned
        /// before the call and the method may overwrite them.
        /// </summary>
        bool GetPrintData(int shopId, string logisticsno, ref string encryptedData, ref string sign);
    }
}
