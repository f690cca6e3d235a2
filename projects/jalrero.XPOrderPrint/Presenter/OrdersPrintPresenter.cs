// OrdersPrintPresenter: 打印面单 of the order list, the presenter of the single print dialog SinglePrintView (part 132); no part of this tool
// holds it, written after the Pinduoduo tool's presenter of the same name (part 202) with the members the dialog calls: the printers and the
// printer setting (PrintSetService), the orders' shops, the print component's check, the print numbers kept in the user config, and the
// Shopee e-waybill: the orders grouped by print number (the dialog's AutoSaveLogisticCompany) go to the order module's XPWaybillGetPresenter
// (Jalrero.OrderCommon.DzmdInfo), which fetches each order's tracking number from Shopee and writes it to the tool's orders (platform 45).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.Presenter
{
    public class OrdersPrintPresenter : IOrdersPrintPresenter
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        private readonly IPrintSetService _printSetService;
        private readonly IOrderListService _orderListService;
        private SinglePrintView _singlePrintView;

        public OrdersPrintPresenter(IPrintSetService printSetService, IOrderListService orderListService)
        {
            _printSetService = printSetService;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 打开单个打印界面
        /// </summary>
        public void Start(IList<Bill_order> billOrderList)
        {
            _singlePrintView = new SinglePrintView();
            _singlePrintView.Presenter = this;
            _singlePrintView.InitalView(billOrderList);
            _singlePrintView.ShowDialog();
            _singlePrintView.Dispose();
            _singlePrintView = null;
        }

        public IList<string> GetPrinter()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            _printSetService.SavePrintSet(billPrintSet);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 打印组件（Tool\ORDERCOMMON\PrinterManager.dll）是否可用
        /// </summary>
        public bool CheckIsExit()
        {
            string file = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\PrinterManager.dll";
            if (!File.Exists(file.Replace('\\', Path.DirectorySeparatorChar)))
            {
                return false;
            }
            try
            {
                IntPtr module = LoadLibrary(file);
                return module != IntPtr.Zero && GetProcAddress(module, "initPrinterManager") != IntPtr.Zero;
            }
            catch (Exception ex)
            {
                Log.WriteLog("加载打印组件失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 取虾皮面单号：按打印批次分组（保存打印机与批次号），由订单模块向虾皮取号并写回订单；打印（非预览）的订单记为已打印
        /// </summary>
        public void XPWaybillPrint(IList<Bill_order> billOrderList, bool isView, bool isUnite, int sysId)
        {
            if (billOrderList == null || billOrderList.Count == 0)
            {
                return;
            }
            Dictionary<string, IList<Bill_order>> dicLogistics = _singlePrintView.AutoSaveLogisticCompany(billOrderList, isUnite);
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_orders>>();
            Dictionary<string, bool> isPrintDic = new Dictionary<string, bool>();
            foreach (string key in dicLogistics.Keys)
            {
                IList<Bill_orders> orders = new List<Bill_orders>();
                foreach (Bill_order order in dicLogistics[key])
                {
                    _orderListService.SaveOrder(order);
                    orders.Add(GetConvertOrder(order));
                    isPrintDic[order.Ordercode] = !isView;
                }
                dicPrintNoAndOrderList[key] = orders;
            }
            ObjectGetter.GetPresenter<IXPWaybillGetPresenter>().XPWaybillPrint(dicPrintNoAndOrderList, false, isPrintDic);
            if (!isView)
            {
                List<int> ids = new List<int>();
                foreach (Bill_order order in billOrderList)
                {
                    ids.Add(order.Id);
                }
                foreach (Bill_order order in _orderListService.GetOrders(ids))
                {
                    order.Islogisticsprinted = 1;
                    order.Logisticsprinttime = DateTime.Now;
                    _orderListService.SaveOrder(order);
                }
            }
        }

        /// <summary>
        /// 订单模块（电子面单）所用的订单：取号所需的字段
        /// </summary>
        private static Bill_orders GetConvertOrder(Bill_order billOrder)
        {
            Bill_orders order = new Bill_orders();
            order.Id = billOrder.Id;
            order.Shopid = billOrder.Shopid;
            order.Ordercode = billOrder.Ordercode;
            order.Receivername = billOrder.Receivername;
            order.Receivermobile = billOrder.Receivermobile;
            order.Receiverphone = billOrder.Receiverphone;
            order.Receiverdistrict = billOrder.Receiverdistrict;
            order.Receiverstreetaddress = billOrder.Receiverstreetaddress;
            order.Logisticscompanyid = billOrder.Logisticscompanyid;
            order.Logisticscompany = billOrder.Logisticscompany;
            order.Logisticsno = billOrder.Logisticsno;
            order.Logisticsprinter = billOrder.Logisticsprinter;
            order.Deliveryprintno = billOrder.Deliveryprintno;
            order.Productname = billOrder.Productname;
            order.Nums = billOrder.Nums;
            return order;
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public void Dispose()
        {
        }
    }
}
