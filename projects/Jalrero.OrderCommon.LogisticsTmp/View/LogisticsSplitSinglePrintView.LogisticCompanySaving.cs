/*
 * Reads the print grid of a form that splits orders into several waybills, numbers the orders to
 * be printed, stamps them with the selected shipping template and printer, and passes them to the
 * presenter to be saved. SaveLogisticCompanyByWd and AutoSaveLogisticCompany follow one path: they
 * reset the dicDeliverPrintNoAndOrders field, build a map from delivery print number to orders,
 * copy template data and waybill numbers onto the orders, then pass the map to
 * SaveLogisticCompanyDzmd. That method saves the orders, the template's waybill record and the
 * template's print offsets. The delivery print number is a counter kept in user config under
 * AppConfig/Basic/DeliverPrintNo; each numbering pass reads it, advances it once per newly
 * numbered order and writes the last value back. The grid lookups key rows by the Id or orderCode
 * cells, and RefDataGrid writes the results back into the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.Common.Provide;
using Cainiao.PrintTool.WindowDll;
using Jalrero.OrderCommon.Common;
using Cainiao.PrintTool.WindowDll.DotNet2;
using Jalrero.OrderCommon.LogisticsTmp.IData;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.Common.WinformCommon;
using Jalrero.OrderCommon.ElectricSurfaceSheet.SF;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class LogisticsSplitSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 获取订单拆分项的名称集合
        /// </summary>
        /// <returns>键：订单ID值：订单属性-属性值</returns>
        private Dictionary<string, Dictionary<int, Dictionary<string, int>>> GetOderSplitItemDic()
        {
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> dic = new Dictionary<string, Dictionary<int, Dictionary<string, int>>>();
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                // The Tag of the splitItem cell is expected to hold the nested per-order split
                // map; any other Tag value becomes null through the as cast.
                Dictionary<int, Dictionary<string, int>> dic1 = row.Cells["splitItem"].Tag as Dictionary<int, Dictionary<string, int>>;
                // A later row with a non-null map replaces the stored one, but a later null never
                // overwrites it, so for rows sharing an Id the last non-null map wins and the
                // entry is null only if every such row had none.
                if (dic.ContainsKey(DataConvert.ToString(row.Cells["Id"].Value)) && dic1 != null)
                {
                    dic[DataConvert.ToString(row.Cells["Id"].Value)] = dic1;
                }
                else if (!dic.ContainsKey(DataConvert.ToString(row.Cells["Id"].Value)))
                {
                    // The first row seen for an Id is always added, even with a null map, so every
                    // distinct Id in the grid gets a key.
                    dic.Add(DataConvert.ToString(row.Cells["Id"].Value), dic1);
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取订单拆分份数集合
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> GetOrderSplitNumDic()
        {
            Dictionary<string, int> splitNum = new Dictionary<string, int>();
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                // Rows sharing an Id overwrite each other, so the last row's SplitNums is kept;
                // SeperateOrderLogisticNo uses this value as the number of copies to make.
                if (splitNum.ContainsKey(DataConvert.ToString(row.Cells["Id"].Value)))
                {
                    splitNum[DataConvert.ToString(row.Cells["Id"].Value)] = DataConvert.ToInt(row.Cells["SplitNums"].Value);
                }
                else
                {
                    splitNum.Add(DataConvert.ToString(row.Cells["Id"].Value), DataConvert.ToInt(row.Cells["SplitNums"].Value));
                }

            }
            return splitNum;
        }

        /// <summary>
        /// 获取打印标识集合
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, bool> GetisPrintedDic()
        {
            Dictionary<string, bool> isPrintedDic = new Dictionary<string, bool>();
            Dictionary<string, string> waybillCodeDic = new Dictionary<string, string>();
            Dictionary<string, int> splitNumDic = new Dictionary<string, int>();
            // shopId is set by the first row whose Shopid converts to a non-zero value and is not
            // changed after that.
            int shopId = 0;
            int shipCompanyId = 0;
            IList<int> shopIdList = new List<int>();
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                bool isPrinted = DataConvert.ToBoolean(row.Cells["isPrinted"].Value);
                if (shopId == 0)
                {
                    shopId = DataConvert.ToInt(row.Cells["Shopid"].Value);
                }
                // Only printed rows add split counts and existing waybill numbers, keyed by
                // orderCode, for the presenter check below.
                if (isPrinted)
                {
                    string orderCode = DataConvert.ToString(row.Cells["orderCode"].Value);
                    splitNumDic[orderCode] = DataConvert.ToInt(row.Cells["SplitNums"].Value);
                    waybillCodeDic[orderCode] = DataConvert.ToString(row.Cells["logisticsNo"].Value);
                    // The ship company is looked up once, from the template selected in
                    // cmbShipTemplate, and stays 0 if no entry of listShipTemplate has that Id.
                    if (shipCompanyId == 0)
                    {
                        foreach (var ship in listShipTemplate)
                        {
                            if (ship.Id == DataConvert.ToInt(cmbShipTemplate.SelectedValue))
                            {
                                shipCompanyId = ship.Shipcompanyid;
                                break;
                            }
                        }
                    }
                }
                // Every row, printed or not, gets an entry; for repeated order codes the last
                // row's flag wins.
                if (isPrintedDic.ContainsKey(DataConvert.ToString(row.Cells["orderCode"].Value)))
                {
                    isPrintedDic[DataConvert.ToString(row.Cells["orderCode"].Value)] = isPrinted;
                }
                else
                {
                    isPrintedDic.Add(DataConvert.ToString(row.Cells["orderCode"].Value), isPrinted);
                }

                // shopIdList receives the current shopId, which changes only while it is still 0,
                // so the list holds at most two values: possibly 0, and the first non-zero shop
                // id.
                if (!shopIdList.Contains(shopId))
                {
                    shopIdList.Add(shopId);
                }
            }

            //获得店铺列表
            int sysId = 0;
            IList<Sys_shop> shopList = new List<Sys_shop>();
            foreach (int id in shopIdList)
            {
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(id);
                if (shop != null)
                {
                    // When several shops are found, sysId ends as the Sysid of the last one, and
                    // that value alone selects the config key below.
                    sysId = shop.Sysid;
                    shopList.Add(shop);
                }
            }
            string cainiaoPrintType = string.Empty;
            // JD shops read their own setting; both lookups fall back to ByShop when unset, so by
            // default the presenter check runs.
            if (sysId == (int)Platform.JD)
            {
                cainiaoPrintType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            }
            else
            {
                cainiaoPrintType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            }

            // Any other configured print type skips the presenter check and returns the flags
            // exactly as read from the grid.
            if (cainiaoPrintType == "ByShop" || cainiaoPrintType == "ByAccount")
            {
                Presenter.CheckIsPrinted(isPrintedDic, splitNumDic, waybillCodeDic, shopId, shipCompanyId, shopList);
            }
            return isPrintedDic;
        }


        /// <summary>
        /// 获取待发货物流订单
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public IList<Bill_orders> GetOrder(IList<Bill_orders> orderIdList)
        {
            // The orders are changed in place and the same list is returned; a null or empty list
            // comes back unchanged.
            if (orderIdList != null && orderIdList.Count > 0)
            {
                foreach (var order in orderIdList)
                {
                    // Each order's Shopid is used as a key into dict; a null address entry gives
                    // an empty address string and an address id of 0.
                    order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                    order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                }
            }
            return orderIdList;
        }

        /// <summary>
        /// 获取发件省市、收件人省市、收件人市辖区、收件人详细地址
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private string GetSimpleAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            else
            {
                // Joins the four trimmed parts with single spaces, so province A, city B, district
                // C and street D give "A B C D"; each part must be non-null because Trim is called
                // on it.
                return bill.Province.Trim() + " " + bill.City.Trim() + " " + bill.District.Trim() + " " + bill.Streetaddress.Trim();
            }
        }

        /// <summary>
        /// 保存需要被加单的订单物流信息
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_orders>> SaveLogisticCompanyByWd(IList<Bill_orders> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            // The old map object is emptied before the field is replaced, so any earlier reference
            // to it returned by these methods is emptied too.
            dicDeliverPrintNoAndOrders.Clear();
            // The printer name is taken from the combo box's displayed text.
            var printer = cmbPrinter.Text;
            // Here every input order gets its own delivery print number, and the map values hold
            // the input order objects themselves.
            dicDeliverPrintNoAndOrders = SeperateOrderWaybillCode(listOrder);
            foreach (var orderId in listOrder)
            {
                orderId.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                orderId.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                orderId.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                orderId.Logisticsprinttmpid = CurrentShipTemplate.Id;
                orderId.Logisticsprinter = printer;
                // Orders in the map are matched by Id to carry the waybill number across; with
                // this numbering each match is the same object, while AutoSaveLogisticCompany
                // depends on this Id match to reach its Clone results.
                foreach (var orderVal in dicDeliverPrintNoAndOrders.Values)
                {
                    foreach (var order in orderVal)
                    {
                        if (order.Id == orderId.Id)
                        {
                            order.Logisticsno = orderId.Logisticsno;
                        }
                    }
                }
            }
            // SaveLogisticCompanyDzmd stamps and saves the orders and template and returns the
            // same map, which becomes the field value again.
            dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, printer);

            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 通过物流单号拆分订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_orders>> SeperateOrderWaybillCode(IList<Bill_orders> listOrder)
        {
            Dictionary<string, IList<Bill_orders>> dic = new Dictionary<string, IList<Bill_orders>>();

            List<Bill_orders> orderList = new List<Bill_orders>();

            //添加物流与订单的对应关系
            foreach (Bill_orders order in listOrder)
            {
                // Any earlier print number is cleared, so every order is renumbered in this pass.
                order.Deliveryprintno = string.Empty;
                orderList.Add(order);
            }
            long deliverPrintNo = 0;
            // The counter is stored as a nine-digit string and defaults to zero when unset.
            deliverPrintNo = DataConvert.ToLong(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (var order in orderList)
            {
                deliverPrintNo += 1;
                // Each order takes the next number, zero-padded to nine digits on the order, while
                // the map key is the unpadded number; from a stored 000000041, two orders get
                // 000000042 and 000000043 under keys "42" and "43".
                order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                dic[deliverPrintNo.ToString()] = new List<Bill_orders>() { order };
            }
            string dNo = string.Format("{0:d9}", deliverPrintNo);
            // The last number issued is written back, so the next pass continues after it; with no
            // orders, the same number is written back padded.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", dNo);

            return dic;
        }

        /// <summary>
        /// 含有电子面单模板时自动保存需要被加单的订单物流信息
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_orders>> AutoSaveLogisticCompany(IList<Bill_orders> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            var printer = cmbPrinter.Text;
            // Unlike the path above, this numbering expands orders by their split count and reuses
            // the numbers of orders already printed.
            dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
            foreach (var orderId in listOrder)
            {
                orderId.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                orderId.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                orderId.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                orderId.Logisticsprinttmpid = CurrentShipTemplate.Id;
                orderId.Logisticsprinter = printer;
                // Every map entry built from an order, including all of its split copies, receives
                // that order's waybill number because the match is by Id.
                foreach (var orderVal in dicDeliverPrintNoAndOrders.Values)
                {
                    foreach (var order in orderVal)
                    {
                        if (order.Id == orderId.Id)
                        {
                            order.Logisticsno = orderId.Logisticsno;
                        }
                    }
                }
            }
            dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, printer);

            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 自动拆分电子面单模板
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_orders>> SeperateOrderLogisticNo(IList<Bill_orders> listOrder)
        {
            // Split counts come from the grid rows, keyed by the order Id as a string.
            Dictionary<string, int> splitNumDic = GetOrderSplitNumDic();
            IList<Bill_orders> orderList = new List<Bill_orders>();
            foreach (Bill_orders order in listOrder)
            {
                if (splitNumDic.ContainsKey(DataConvert.ToString(order.Id)))
                {
                    // An order listed in the grid is added once per split count, each time as a
                    // Clone result; a count of 0 or less adds nothing for that order, and a count
                    // of 3 adds three entries, each numbered separately below.
                    for (int i = 0; i < splitNumDic[DataConvert.ToString(order.Id)]; i++)
                    {
                        Bill_orders newOrder = order.Clone();
                        orderList.Add(newOrder);
                    }
                }
                else
                {
                    // Orders not found in the grid are added once.
                    Bill_orders newOrder = order.Clone();
                    orderList.Add(order.Clone());
                }
            }
            //物流与订单的对应关系
            Dictionary<string, IList<Bill_orders>> dic = new Dictionary<string, IList<Bill_orders>>();
            List<Bill_orders> orderList1 = new List<Bill_orders>();
            foreach (Bill_orders order in orderList)
            {
                // Entries already printed that carry a print number are grouped under that stored
                // number, so they keep it and share one key.
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (dic.ContainsKey(order.Deliveryprintno))
                    {
                        dic[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dic[order.Deliveryprintno] = new List<Bill_orders>() { order };
                    }
                }
                else
                {
                    // All other entries lose any old number and get a new one from the config
                    // counter below.
                    order.Deliveryprintno = string.Empty;
                    orderList1.Add(order);
                }
            }
            long deliverPrintNo = 0;
            deliverPrintNo = DataConvert.ToLong(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (var order in orderList1)
            {
                deliverPrintNo += 1;
                // As in SeperateOrderWaybillCode, the order gets the nine-digit number but the key
                // is unpadded; reused keys from above keep whatever format the order had stored.
                order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                dic[deliverPrintNo.ToString()] = new List<Bill_orders>() { order };
            }
            string dNo = string.Format("{0:d9}", deliverPrintNo);
            // The counter is saved after the last new number only, so reused numbers do not
            // advance it.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", dNo);

            return dic;
        }

        /// <summary>
        /// 保存物流公司信息 (电子面单)
        /// </summary>
        /// <param name="dicDeliverPrintNoAndOrders"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="shipCompanyName"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_orders>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_orders>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string printer)
        {
            foreach (var key in dicDeliverPrintNoAndOrders.Keys)
            {
                foreach (var order in dicDeliverPrintNoAndOrders[key])
                {
                    // Template and printer data are taken from CurrentShipTemplate for every order
                    // in every group.
                    order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                    order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                    order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                    order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                    order.Logisticsprinter = printer;
                    // With needSaveLogisticNo set, each order gets the current time as its print
                    // time, and it is marked as logistics-printed only when its template name does
                    // not contain 电子面单.
                    if (needSaveLogisticNo)
                    {
                        if (!order.Logisticsprinttmpname.Contains("电子面单"))
                        {
                            order.Islogisticsprinted = 1;
                        }
                        order.Logisticsprinttime = DateTime.Now;
                    }
                }
            }
            // The bill_logisticsNo field is created on first use and kept on the form, so later
            // saves update the same object.
            if (bill_logisticsNo == null)
            {
                bill_logisticsNo = new Bill_logisticsNo();
            }
            bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
            bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
            bill_logisticsNo.Printers = printer;
            bill_logisticsNo.Modifytime = DateTime.Now;
            if (needSaveLogisticNo)
            {
                // The groups are flattened, so the presenter receives every order, split copies
                // included, in one list.
                IList<Bill_orders> list = new List<Bill_orders>();
                foreach (var key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (var order in dicDeliverPrintNoAndOrders[key])
                    {
                        list.Add(order);
                    }
                }
                Presenter.UpdateOrderLogisticNo(list);
            }
            // The template's waybill record is saved whether or not order numbers were saved.
            Presenter.SaveShipTmpLogisticNo(bill_logisticsNo);

            if (CurrentShipTemplate != null)
            {
                // Offsets are stored signed: the text box holds a size and the combo chooses the
                // direction, so 5 with 右偏移 gives LeftOffSet 5, 5 with any other choice gives -5,
                // and 0 stays 0 either way.
                int lr = DataConvert.ToInt(txtLR.Text);//横坐标
                if (lr == 0 || cmbLRLocation.Text == "右偏移")
                {
                    CurrentShipTemplate.LeftOffSet = lr;
                }
                else
                {
                    CurrentShipTemplate.LeftOffSet = 0 - lr;
                }
                int tb = DataConvert.ToInt(txtTB.Text);//竖坐标
                // The vertical offset follows the same rule, with 下偏移 keeping the value positive.
                if (tb == 0 || cmbTBLocation.Text == "下偏移")
                {
                    CurrentShipTemplate.TopOffSet = tb;
                }
                else
                {
                    CurrentShipTemplate.TopOffSet = 0 - tb;
                }

                CurrentShipTemplate.Modifytime = DateTime.Now;
                // The template is saved with its new offsets and modify time.
                Presenter.SaveShipTemplate(CurrentShipTemplate);
            }
            return dicDeliverPrintNoAndOrders;

        }

        /// <summary>
        /// 刷新datagridview数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList)
        {
            // Every row is compared with every order in the map, so the work grows with rows times
            // orders.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (var key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var order in dicPrintNoAndOrderList[key])
                    {
                        // The row's id cell is compared as an integer with the order Id; when
                        // several split copies share that Id, each one overwrites the cells in
                        // turn, and the last one visited stays in the row and its Tag.
                        if (DataConvert.ToInt(row.Cells["id"].Value) == order.Id)
                        {
                            row.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            row.Cells["logisticsNo"].Value = order.Logisticsno;

                            //因电子面单拆分物流单号时，row中订单信息还是原来的没拆分，需将拆分信息在tag中保存
                            row.Tag = order;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 信息提示
        /// </summary>
        /// <param name="msg">提示内容</param>
        public void ShowMsg(string msg)
        {
            // Modal information box with only an OK button; the call returns after the user closes
            // it.
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 当前淘宝和分销蓝海未导入淘宝权限，弹出提示框
        /// </summary>
        public void printRecommand()
        {
            // Fixed modal notice about missing shop setup for electronic waybill templates.
            XtraMessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印",
                "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 包含顺丰加价订单时弹出提示框
        /// </summary>
        public void SFRecommand()
        {
            // Fixed modal notice that some orders were left out of this print run.
            XtraMessageBox.Show("当前打印订单中包含有顺丰加价订单，此类订单只能打印顺丰快递，已帮您过滤，请稍后重新选择顺丰打印！",
                "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        /// <summary>
        /// 无可用物流单号提示，勿动
        /// </summary>
        /// <param name="companyName"></param>
        public void QuantityTips(string companyName)
        {
            // The company name is put in front of a fixed text reporting zero available numbers.
            XtraMessageBox.Show(companyName+"的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it was created; the base form
            // is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
