/*
 * Defines the presenter contract behind split and single logistics printing of orders. It covers
 * shop defaults and sender addresses, template and printer lookup, printed-state checks,
 * split-record storage, waybill-count lookup and several print entry points. The print entry
 * points share a set of per-order dictionaries: split counts keyed by string, print flags keyed
 * the same way, and a three-level nested map of per-item split data. Order lists arrive as
 * IList<Bill_orders>.
 */
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

using RenrafenCommonUtil;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common.ApiPublicInterface;

using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using DevExpress.XtraEditors;

using DalreTro.Domain;

using System.Drawing.Printing;
using jalrero.Common.Cryptography;
using Cainiao.CPNO;
using OblaLia.Model;
using OblaLia.Ms.Requests;
using OblaLia.Ms.Requests.RequestModel;
using TopSdk.Request;
using PicksDistributionLib;
using JALDATRO;
using jalrero.Common;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Autofac;
using Newtonsoft.Json;
using Jalrero.OrderCommon.Common.IDao;
using Jalrero.OrderCommon.Common.CommonFunction;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.IPresenter;

namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Because this extends IPresenterBase, any implementation also owes that base contract.
    /// </summary>
    public interface ILogisticsSplitSinglePrintPresenter : IPresenterBase
    {
        DataTable GetShopDefault(int shopId);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        /// <summary>
        /// The address is an out parameter, so an implementation must assign it on every normal
        /// return, and callers receive it even though the method is void.
        /// </summary>
        void ChoosePeople(out Bill_deliveryAddress billDeliveryAddress);
        /// <summary>
        /// Unlike the shop-default lookups around it, this takes no shop id, so whatever scoping it
        /// applies is not set by the caller.
        /// </summary>
        DataTable GetPeopleByShopId(); 
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        /// <summary>
        /// 选择发货信息
        /// </summary>
        void StartChooseSaler(IList<int> shopIdList);
        /// <summary>
        /// Receives the orders as a list; the later print calls take their own order lists, so this
        /// list does not replace those arguments.
        /// </summary>
        void InitView(IList<Bill_orders> billOrderList);
        /// <summary>
        /// The shop type comes from the Renrafen.ToolBox.DbEntity namespace, not this one.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        /// <summary>
        /// Takes the same nullable show filter shape as the DAO's template queries, so null, true
        /// and false are all legal arguments.
        /// </summary>
        List<Sys_shipTemplate> GetDZMDShipTemplate(bool? show);

        IList<string> GetPrinters();

        void CanDzmdManage(int Id);

        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        /// <summary>
        /// 根据模板ID获取模板信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Sys_shipTemplate GetShipTemplateById(int id);
        DataTable GetShowShipCompnay();

        /// <summary>
        /// The print type is passed as a free string next to the template id, so the compiler does
        /// not check which values it accepts.
        /// </summary>
        void SendGoodsAddressManage(int templateId,string printtype);

        void UpdateOrderLogisticNo(IList<Bill_orders> listOrder);



        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);

        void SaveShipTemplate(Sys_shipTemplate template);

        /// <summary>
        /// All three dictionaries are keyed by string: orderSplitNumDic maps to an int count,
        /// isPrintDic to a flag, and OrderItemSplitDic nests string, then int, then string, down to
        /// an int. Six bools come before them by position, so a swapped flag still compiles; named
        /// arguments guard against that.
        /// </summary>
        void LogisticsPrintedDzmd(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);

        /// <summary>
        /// Returns a single verdict for one order code; the overload below handles many orders at
        /// once and answers through dictionaries instead.
        /// </summary>
        bool CheckIsPrinted(string orderCode, int num, string logisticNo, int shopid, int Logisticscompanyid, IList<Renrafen.ToolBox.DbEntity.Sys_shop> shops);

        /// <summary>
        /// With a void return, per-order answers can reach the caller only through the dictionaries
        /// passed in, which are reference types the caller still holds, or through other side
        /// effects.
        /// </summary>
        void CheckIsPrinted(Dictionary<string, bool> isPrintedDic, Dictionary<string, int> printNumDic, Dictionary<string, string> logisticNoDic, int shopid, int Logisticscompanyid, IList<Renrafen.ToolBox.DbEntity.Sys_shop> shops);
        IList<Bill_orderProduct> GetProductsByCode(string orderCode);
        Bill_orders GetOrderByOrderCode(string ordercode);

        /// <summary>
        /// Takes the kdName string first and a separate splitNums count at the end. It drops the
        /// other bool flags that the neighbouring print entry points carry and keeps only isView.
        /// </summary>
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_orders> _billOrderList, bool isView, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic, int splitNums);

        /// <summary>
        /// 淘宝商超打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="orderSplitNumDic"></param>
        /// <param name="isPrintDic"></param>
        /// <param name="OrderItemSplitDic"></param>
        void TMSSplitPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,
            bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);

        /// <summary>
        /// 京东Alpha服务商打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="orderSplitNumDic"></param>
        /// <param name="isPrintDic"></param>
        /// <param name="OrderItemSplitDic"></param>
        void JdAlphaSplitPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView,
            bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);

        /// <summary>
        /// 获取物流拆分单号记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);

        /// <summary>
        /// Compared with GetSplitRecord, this leaves out the waybill code and returns a list, so
        /// one order code and print type can yield several records.
        /// </summary>
        IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType);

        /// <summary>
        /// 插入物流拆分记录
        /// </summary>
        /// <param name="record"></param>
        void InsertOrUpdate(Bill_SplitRecord record);

        /// <summary>
        /// 获取运单号数量
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        Bill_LogisticsNoCounts GetLogisticsNoCount(string orderCode, int sysId);
        /// <summary>
        /// 拼多多物流打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="orderSplitNumDic"></param>
        /// <param name="isPrintDic"></param>
        /// <param name="OrderItemSplitDic"></param>
        void PddWaybillPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,
           bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, 
            Dictionary<string, int>>> OrderItemSplitDic,bool isNotPdd);

        /// <summary>
        /// Its flags differ from PddWaybillPrint: isSF is absent and there is no trailing isNotPdd,
        /// so the remaining bools shift position and calls cannot be copied between the two
        /// unchanged.
        /// </summary>
        void PddCJDDWaybillPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView,
            bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);
        /// <summary>
        /// 抖音商城物流打印
        /// </summary>
        /// <param name="_billOrderList">订单集合</param>
        /// <param name="sysId">店铺ID</param>
        /// <param name="printTool">物流打印工具类型</param>
        /// <param name="isView">预览标示</param>
        /// <param name="OrderItemSplitDic">订单商品的拆分数据</param>
        void MELLEDORSplitPrint(IList<Bill_orders> _billOrderList, int sysId,PrintToolEnum printTool, bool isView,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);

        #region 抖音商城新订单

        /// <summary>
        /// 抖音商城物流打印
        /// </summary>
        /// <param name="_billOrderList">订单集合</param>
        /// <param name="sysId">店铺ID</param>
        /// <param name="printTool">物流打印工具类型</param>
        /// <param name="isView">预览标示</param>
        /// <param name="OrderItemSplitDic">订单商品的拆分数据</param>
        void DYDDSplitPrint(IList<Bill_orders> _billOrderList, int sysId, PrintToolEnum printTool, bool isView,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);

        #endregion
    }
}
