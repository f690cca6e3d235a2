// OrdersPrintPresenter.DeliveryAddress.cs: this tool's copy of a piece of the Kuaishou tool's OrdersPrintPresenter (part 222), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ConsolePrint;
using jalrero.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using FQSDK.Domain.RW;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.Common;
using Newtonsoft.Json;
using RenrafenCommonUtil;
using Top.Api.Domain;
using Top.Api.Util;
using Top.Api.Request;
using Top.Api.Response;
using TopSdk;
using YunDaSDK;
namespace jalrero.BBOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        public delegate int InitPrinterManager(char[] url);

        public delegate int ClosePrinterManager();

        /// <summary>
        /// 根据订单，匹配是否有店铺或有仓库获取配送方式
        /// </summary>
        /// <param name="billOrder">要打印的订单</param>
        /// <returns>符合条件的订单对应的配送方式</returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            var deliveryAddress = new Bill_deliveryAddress();
            var dictionary = new Dictionary<int, Bill_deliveryAddress>();
            // Every address is loaded into a dictionary keyed by Id. Dictionary.Add throws if two
            // addresses share an Id; an order's Deliveryaddressid that is not in the list falls
            // back to the shop's default delivery info.
            IList<Bill_deliveryAddress> deliveryAddressesList = _manageDeleveryService.GetBillDeliveryAddressesList();
            foreach (var items in deliveryAddressesList)
            {
                dictionary.Add(items.Id, items);
            }
            // An order with a positive Deliveryaddressid uses that exact address; otherwise the
            // shop's default delivery info is used.
            if (billOrder.Deliveryaddressid > 0)
            {
                if (!dictionary.TryGetValue(billOrder.Deliveryaddressid, out deliveryAddress))
                {
                    deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
                }
            }
            else
            {
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }

            return deliveryAddress;
        }

    }

    public class SmartCheckEntity
    {
        /// <summary>
        /// 要操作的订单列表
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }
        /// <summary>
        /// 订单列表快递关键字匹配记录
        /// </summary>
        public Dictionary<Bill_order, bool> DicList { get; set; }
        /// <summary>
        /// 订单列表关键字匹配快递公司匹配实体
        /// </summary>
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
        /// <summary>
        /// 订单列表失败原因
        /// </summary>
        public Dictionary<Bill_order, string> DicReason { get; set; }

        public int wrongNums { get; set; }
    }
}
