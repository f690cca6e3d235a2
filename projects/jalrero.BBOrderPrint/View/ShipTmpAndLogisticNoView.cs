#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using System.Web;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

#endregion

namespace jalrero.BBOrderPrint.View
{
    public partial class ShipTmpAndLogisticNoView : XtraUserControl
    {
        /// <summary>
        /// Loaded by InitalView, and only in printer mode; it stays null in company-only mode or
        /// when the presenter returns nothing. Both Auto methods update its Logisticsprinters and
        /// Defaultlogisticsid and send it back through SavePrinterAndTmp, so a later InitalView can
        /// preselect the same printer and template.
        /// </summary>
        private Bill_printSet _printSet;
        /// <summary>
        /// 运单号使用记录
        /// </summary>
        private Bill_logisticsNo bill_logisticsNo;

        /// <summary>
        /// 批发打印机与模板设置
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// Only handed to the template picker dialog opened by btnShipTemplate_Click; nothing else
        /// in this control calls it.
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter;

        /// <summary>
        /// Templates bound to cmbShipTemplate in printer mode. InitalView and
        /// cmbShipTemplate_SelectedIndexChanged find CurrentShipTemplate in this list by Id, so it
        /// has to be replaced together with the combo's DataSource. It starts as an empty list, so
        /// those searches find nothing rather than failing before the first load.
        /// </summary>
        private IList<Sys_shipTemplate> listShipTemplate = new List<Sys_shipTemplate>();

        /// <summary>
        /// Set only by InitalView. When true, the control picks a printer and template, edits
        /// offsets and saves template, printer and number records. When false, only a courier
        /// company is chosen, and the order stamping skips the template, printer and print-state
        /// fields.
        /// </summary>
        private bool IsShowPrinter;

        /// <summary>
        /// 发货单号与订单的对应关系
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

        /// <summary>
        /// Must be assigned before InitalView is called, because InitalView and nearly every method
        /// below call through it; a null reference fails at the first such call.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;

        /// <summary>
        /// Only builds the designer controls. Combos stay empty and IsShowPrinter stays false until
        /// the host calls an InitalView overload.
        /// </summary>
        public ShipTmpAndLogisticNoView()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// Returns the combo's text, so it is empty when no printer is selected. The order-stamping
        /// methods copy this value into Logisticsprinter in printer mode.
        /// </summary>
        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        /// <summary>
        /// 当前快递单模板
        /// </summary>
        public Sys_shipTemplate CurrentShipTemplate { get; set; }

        /// <summary>
        /// 2，表示没有运单号时，自动生成运单号；1，表示总是为订单生成新的运单号
        /// </summary>
        public int AutoType
        {
            get
            {
                // Compares against the first item text of cmbAutoType. Any other text, including
                // an empty one when nothing is selected, falls through to 1. InitalView selects
                // index 0 (giving 2) for multi-printer hosts and index 1 (giving 1) otherwise.
                if (cmbAutoType.Text == "没有运单号时，自动生成运单号")
                    return 2;
                return 1;
            }
           
        }

        /// <summary>
        /// 是否勾选了自动生成运单号
        /// </summary>
        public bool AutoCreate
        {
            get { return chkAuto.Checked; }
        }

        /// <summary>
        /// 是否勾选了合并运单号
        /// </summary>
        public bool UniteLogisticNo
        {
            // Only mirrors the check box. Both Auto methods take their own isUnite argument and
            // never read this property.
            get { return chkUnite.Checked; }
        }

        #endregion

        /// <summary>
        /// 不生成运单号，直接保存物流公司设置
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // Nothing below adds to errors, so this method always hands back an empty string; the
            // out parameter only matches the shape of AutoCreateLogisticNo.
            errors = string.Empty;
            // The returned dictionary is this same field object, because every helper below
            // returns the dictionary it was given. A caller that keeps the result from an earlier
            // call will therefore see it emptied here.
            dicDeliverPrintNoAndOrders.Clear();
            var curPrinter = cmbPrinter.Text;
            // Despite its name, this holds the step chosen in cmbRule ("1" to "9"), which
            // SaveLogisticCompanyDzmd stores as Autoadd.
            var autoType = cmbRule.Text;
            if (IsShowPrinter)
            {
                // Maps order Id to the caller's order object. Dictionary.Add throws
                // ArgumentException on a repeated Id, so the list must not contain two orders with
                // the same Id.
                Dictionary<int, Bill_order> dicOrder = new Dictionary<int, Bill_order>();
                foreach (var order in listOrder)
                {
                    dicOrder.Add(order.Id, order);
                }
                // Both grouping helpers give every order a Deliveryprintno, either by keeping a
                // printed one or by drawing new numbers from the stored counter, and they also
                // advance that counter.
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                // Copies each grouped order's Deliveryprintno onto the order with the same Id in
                // dicOrder. When the grouping returned the caller's own instances, this only
                // reassigns the same value. When it returned other instances, the new numbers
                // reach the caller's objects this way.
                foreach (var i in dicDeliverPrintNoAndOrders.Keys)
                {
                    var orders = dicDeliverPrintNoAndOrders[i];
                    foreach (var bill_Order in orders)
                    {
                        if (dicOrder.ContainsKey(bill_Order.Id))
                        {
                            dicOrder[bill_Order.Id].Deliveryprintno = bill_Order.Deliveryprintno;
                        }
                    }
                }
                foreach (var bill_Order in listOrder)
                {
                    if (dicOrder.ContainsKey(bill_Order.Id))
                    {
                        dicOrder[bill_Order.Id].Logisticsno = bill_Order.Logisticsno;
                    }
                }
                // Rebuilds the groups from dicOrder, keyed by the padded Deliveryprintno. Example:
                // orders 7 and 9 both holding "000000012" end up in one list under the key
                // "000000012", even though SeperateOrderLogisticNo keyed them "12".
                dicDeliverPrintNoAndOrders.Clear();
                foreach (var values in dicOrder.Keys)
                {
                    var order = dicOrder[values];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // CurrentShipTemplate must be set here, because its Shipcompanyname is read before
                // the call. The returned dictionary is the same object that was passed in, with
                // the order fields updated.
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, autoType, curPrinter);
                if (_printSet != null)
                {
                    // In multi-printer mode the chosen printer is added to the ';'-separated list
                    // only when Contains finds no match. Example: "P1" plus a chosen "P2" becomes
                    // "P1;P2". Because Contains tests substrings, a name that appears inside an
                    // existing entry is not added.
                    if (_printSet.Usemultiprinter)
                    {
                        if (!_printSet.Logisticsprinters.Contains(cmbPrinter.Text))
                        {
                            if (string.IsNullOrEmpty(_printSet.Logisticsprinters))
                                _printSet.Logisticsprinters = cmbPrinter.Text;
                            else
                                _printSet.Logisticsprinters = _printSet.Logisticsprinters + ";" + cmbPrinter.Text;
                        }
                    }
                    else
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    // Saved as the default template. The first InitalView overload reads
                    // Defaultlogisticsid back only when Usemultiprinter is false.
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);

                }
            }
            else
            {
                // Company-only mode: each order forms its own group, keyed by Ordercode, and no
                // delivery print numbers are drawn. Two orders with the same Ordercode leave only
                // the later one in the dictionary, because indexer assignment overwrites.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, autoType, curPrinter);
                // Persists the chosen company id, which the first InitalView overload reads to
                // reselect it. SelectedValue must be non-null here, because ToString is called on
                // it.
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", cmbShipTemplate.SelectedValue.ToString());
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 根据订单信息生成运单号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            // Unlike AutoSaveLogisticCompany, an empty or null batch is rejected here. The method
            // returns null, not an empty dictionary, so callers have to check for null.
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            // The typed starting number, trimmed. CreateNewLogisticNo gives it unchanged to the
            // first group that needs a number.
            var startLogisticNo = txtLogisticNo.Text.Trim();
            var curPrinter = cmbPrinter.Text;
            var autoType = cmbRule.Text;
            if (IsShowPrinter)
            {
                // The same Id map, grouping and regrouping as in AutoSaveLogisticCompany, except
                // that the Logisticsno copy-back step is absent. Repeated Ids throw here too.
                Dictionary<int, Bill_order> dicOrder = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    dicOrder.Add(order.Id, order);
                }
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                foreach (var i in dicDeliverPrintNoAndOrders.Keys)
                {
                    var orders = dicDeliverPrintNoAndOrders[i];
                    foreach (Bill_order bill_Order in orders)
                    {
                        if (dicOrder.ContainsKey(bill_Order.Id))
                        {
                            dicOrder[bill_Order.Id].Deliveryprintno = bill_Order.Deliveryprintno;
                        }
                    }
                }
                dicDeliverPrintNoAndOrders.Clear();
                foreach (var values in dicOrder.Keys)
                {
                    var order = dicOrder[values];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // errors is passed by reference, so CreateNewLogisticNo can add the codes of
                // orders that got no number and then format the final message.
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, startLogisticNo, autoType, curPrinter, ref errors);
                if (_printSet != null)
                {
                    // As in AutoSaveLogisticCompany, multi-printer mode keeps the printer list.
                    if (!_printSet.Usemultiprinter)
                    {
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    }
                    // Stores the template as the default so that the first InitalView overload can
                    // preselect it next time. SavePrinterAndTmp runs on every call in printer
                    // mode, even when nothing changed.
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else
            {
                // Company-only mode: one group per Ordercode, as in AutoSaveLogisticCompany.
                // CreateNewLogisticNo then sets only company fields and, when auto-create is on,
                // numbers.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, startLogisticNo, autoType, curPrinter, ref errors);
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", cmbShipTemplate.SelectedValue.ToString());
            }
            // Saves the step under "AddRude" in both modes. Both InitalView overloads read it back
            // into cmbRule, so the last step used is preselected.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", cmbRule.Text);
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 不同订单各生成各自的运单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // The result is keyed by delivery print number. Orders that keep a printed number are
            // grouped under that shared value, while each newly numbered order gets a group of its
            // own.
            Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listOrderWithoutDeliverPrintNo = new List<Bill_order>();
            foreach (Bill_order item in listOrder)
            {
                // With auto-create on, every order's waybill number is cleared so that
                // CreateNewLogisticNo assigns a fresh one. Without it, existing numbers are left
                // as they are.
                if (AutoCreate)
                {
                    item.Logisticsno = string.Empty;
                }
                // An order keeps its delivery print number only when the number is non-empty and
                // Isdeliveryprinted is 1. Any other order has its number blanked and is queued for
                // a new one below.
                if (!string.IsNullOrEmpty(item.Deliveryprintno) && item.Isdeliveryprinted == 1)
                {
                    if (dic.ContainsKey(item.Deliveryprintno))
                    {
                        dic[item.Deliveryprintno].Add(item);
                    }
                    else
                    {
                        dic[item.Deliveryprintno] = new List<Bill_order>() { item };
                    }
                }
                else
                {
                    item.Deliveryprintno = string.Empty;
                    listOrderWithoutDeliverPrintNo.Add(item);
                }
            }
            long curDeliverPrintNo = 0;
            // Reads the running counter from user config; an absent entry defaults to "000000000",
            // that is 0.
            curDeliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (Bill_order item in listOrderWithoutDeliverPrintNo)
            {
                // Increments before use. Example: a stored 000000041 and two orders needing
                // numbers gives them 000000042 and 000000043, and 000000043 is written back.
                curDeliverPrintNo++;
                // The "d9" format pads to nine digits. A counter above 999999999 prints with more
                // digits and is not cut.
                item.Deliveryprintno = string.Format("{0:d9}", curDeliverPrintNo);
                // The key is the unpadded number ("42"), while the order holds "000000042". Both
                // Auto methods regroup by the order field before returning, so this key form does
                // not reach their callers.
                dic[curDeliverPrintNo.ToString()] = new List<Bill_order>() { item };
            }
            string deliverPrintNo = string.Format("{0:d9}", curDeliverPrintNo);
            // Written even when no order needed a number, in which case the value read is written
            // back unchanged.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", deliverPrintNo);
            return dic;
        }

        /// <summary>
        /// 合并订单生成一个运单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listOrderWithoutDeliverPrintNo = new List<Bill_order>();
            // With auto-create, orders are sorted exactly as in SeperateOrderLogisticNo: waybill
            // numbers are cleared, and only printed orders keep their delivery print number.
            if (AutoCreate)
            {
                foreach (Bill_order item in listOrder)
                {
                    item.Logisticsno = string.Empty;
                    if (!string.IsNullOrEmpty(item.Deliveryprintno) && item.Isdeliveryprinted == 1)
                    {
                        if (dic.ContainsKey(item.Deliveryprintno))
                        {
                            dic[item.Deliveryprintno].Add(item);
                        }
                        else
                        {
                            dic[item.Deliveryprintno] = new List<Bill_order>() { item };
                        }
                    }
                    else
                    {
                        item.Deliveryprintno = string.Empty;
                        listOrderWithoutDeliverPrintNo.Add(item);
                    }
                }
            }
            else
            {
                // Without auto-create, any non-empty delivery print number is kept whatever
                // Isdeliveryprinted says, and waybill numbers are not touched.
                foreach (Bill_order item in listOrder)
                {
                    if (!string.IsNullOrEmpty(item.Deliveryprintno))
                    {
                        if (dic.ContainsKey(item.Deliveryprintno))
                        {
                            dic[item.Deliveryprintno].Add(item);
                        }
                        else
                        {
                            dic[item.Deliveryprintno] = new List<Bill_order>() { item };
                        }
                    }
                    else
                    {
                        listOrderWithoutDeliverPrintNo.Add(item);
                    }
                }
            }
            // The presenter decides how the unnumbered orders are combined. Each group it returns
            // is given one shared new number below.
            Dictionary<string, List<Bill_order>> uniteOrder = ShipTmpAndLogisticNoPresenter.UniteOrder(listOrderWithoutDeliverPrintNo);
            long curDeliverPrintNo = 0;
            curDeliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (string value in uniteOrder.Keys)
            {
                // One counter step per group, not per order. Example: a stored 10 and groups of
                // three orders and one order give the three 000000011 and the single one
                // 000000012, and 000000012 is saved.
                curDeliverPrintNo++;
                IList<Bill_order> listtmp = uniteOrder[value];
                foreach (Bill_order item in listtmp)
                {
                    item.Deliveryprintno = string.Format("{0:d9}", curDeliverPrintNo);
                }
                dic[curDeliverPrintNo.ToString()] = listtmp;
            }
            string deliverPrintNo = string.Format("{0:d9}", curDeliverPrintNo);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", deliverPrintNo);
            return dic;
        }

        /// <summary>
        /// 保存物流公司运单号信息
        /// </summary>
        /// <param name="dicDeliverPrintNoAndOrders"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="shipCompanyName"></param>
        /// <param name="addNum"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string addNum, string printer)
        {
            foreach (string key in dicDeliverPrintNoAndOrders.Keys)
            {
                IList<Bill_order> listOrder = dicDeliverPrintNoAndOrders[key];
                foreach (Bill_order order in listOrder)
                {
                    // Records the previous company, company id, template name and template id,
                    // joined with ';', before they are overwritten. Example: "A", 3, "T", 8 gives
                    // "A;3;T;8". A null field becomes an empty part between separators.
                    order.PPCod = order.Logisticscompany + ";" + order.Logisticscompanyid + ";" + order.Logisticsprinttmpname + ";" + order.Logisticsprinttmpid;
                    // The company is taken from CurrentShipTemplate, not from the shipCompanyName
                    // parameter, so the two must describe the same template.
                    order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                    order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                    if (IsShowPrinter)
                    {
                        order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                        order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                        order.Logisticsprinter = Printer;
                        if (needSaveLogisticNo)
                        {
                            // Templates whose name contains the electronic waybill marker are not
                            // flagged as printed here; for them only Logisticsprinttime is
                            // stamped.
                            if (!order.Logisticsprinttmpname.Contains("电子面单"))
                            {
                                order.Islogisticsprinted = 1;
                            }
                            order.Logisticsprinttime = DateTime.Now;
                        }
                    }
                }
            }
            if (IsShowPrinter)
            {
                // The number record is a field that is created once and reused. Curlogisticsno is
                // not set here, so it keeps whatever an earlier CreateNewLogisticNo call on this
                // control left in it.
                if (bill_logisticsNo == null)
                    bill_logisticsNo = new Bill_logisticsNo();
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                // The step text becomes Autoadd; for example "3" gives 3. CreateLogisticNo later
                // shows this value again in cmbRule.
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)
                {
                    // Flattens all groups into one list, so the presenter saves every order in a
                    // single UpdateOrderLogisticNo call. This happens only when the caller asked
                    // for the numbers to be saved.
                    List<Bill_order> tmplistOrder = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        IList<Bill_order> listOrder = dicDeliverPrintNoAndOrders[key];
                        foreach (Bill_order order in listOrder)
                        {
                            tmplistOrder.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(tmplistOrder);
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                if (CurrentShipTemplate != null)
                {
                    // Reloads the template by Id before writing the offsets, which replaces the
                    // CurrentShipTemplate reference and drops any unsaved in-memory edits to it.
                    CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
                    var leftOff = DataConvert.ToInt(txtLR.Text);
                    // Stored offsets are signed: negative means left (or up in the next block).
                    // Example: txtLR "5" with the left choice gives -5, with the right choice
                    // gives 5, and 0 stays 0 whatever the direction.
                    if (leftOff == 0 || cmbLRLocation.Text == "右偏移")
                    {
                        CurrentShipTemplate.LeftOffSet = leftOff;
                    }
                    else
                    {
                        CurrentShipTemplate.LeftOffSet = -leftOff;
                    }
                    var topOff = DataConvert.ToInt(txtTB.Text);
                    if (topOff == 0 || cmbTBLocation.Text == "下偏移")
                    {
                        CurrentShipTemplate.TopOffSet = topOff;
                    }
                    else
                    {
                        CurrentShipTemplate.TopOffSet = -topOff;
                    }
                    CurrentShipTemplate.Modifytime = System.DateTime.Now;
                    // Saves the offsets just applied, so the next template selection restores them
                    // into the offset controls.
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
                }
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 生成运单号
        /// </summary>
        /// <param name="dicDeliverPrintNoAndOrders"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="shipCompanyName"></param>
        /// <param name="startLogisticNo"></param>
        /// <param name="addNum"></param>
        /// <param name="printer"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string startLogisticNo, string addNum, string printer, ref string errors)
        {
            // Keeps the typed start unchanged. It is saved as Curlogisticsno when nothing is
            // generated or saved.
            string curLogisticNo = startLogisticNo;
            // tmp holds the number for the current group. GetLogistNums writes into it by
            // reference and returns whether it produced a number.
            string tmp = startLogisticNo;
            // Counts the groups handled so far. The first counted group uses the typed number as
            // it is, and every later one asks GetLogistNums for the number after the previous one.
            int i = 0;
            bool result = true;
            if (AutoCreate)
            {
                foreach (string deliverPrintNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> listOrder = dicDeliverPrintNoAndOrders[deliverPrintNo];
                    // A group whose first order has Logisticstype 1 is skipped: its orders keep
                    // their current fields and it does not advance i or the number.
                    if (listOrder[0].Logisticstype != 1)
                    {
                        if (i > 0)
                        {
                            result = LogisticNoTool.GetLogistNums(shipCompanyName, startLogisticNo, addNum, ref tmp, rdoDefault.Checked);
                            // Records the rule mode chosen in rdoDefault under the company name
                            // each time a number is derived.
                            ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        }
                        if (result)
                        {
                            // Moves the start forward, so the next group steps from this group's
                            // number. Example: groups G1, G2, G3 get the typed number, then the
                            // number derived from it, then the number derived from G2's.
                            startLogisticNo = tmp;
                            foreach (Bill_order order in listOrder)
                            {
                                order.Logisticsno = tmp;
                                order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                                order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                                if (IsShowPrinter)
                                {
                                    order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                                    order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                                    order.Logisticsprinter = Printer;
                                    if (needSaveLogisticNo)
                                    {
                                        order.Islogisticsprinted = 1;
                                        order.Logisticsprinttime = DateTime.Now;
                                    }
                                }
                            }
                            if (IsShowPrinter && !chkAuto.Checked)
                                break;
                        }
                        else
                        {
                            // When no number can be derived, the group keeps an empty waybill
                            // number and its order codes are collected with full-width commas. The
                            // start is not moved, so the next group steps from the last good
                            // number.
                            foreach (Bill_order order in listOrder)
                            {
                                errors += order.Ordercode + "，";
                            }
                        }
                        i++;
                        // Reset, so one failure does not mark the following groups as failed.
                        result = true;
                    }
                }
            }
            else
            {
                // Without auto-create, only the company fields (and template and printer in
                // printer mode) are set; waybill numbers stay as they were.
                foreach (string deliverPrintNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> listOrder = dicDeliverPrintNoAndOrders[deliverPrintNo];
                    foreach (Bill_order order in listOrder)
                    {
                        order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                        order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                        if (IsShowPrinter)
                        {
                            order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                            order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                            order.Logisticsprinter = Printer;
                            if (needSaveLogisticNo)
                            {
                                // Here every template is flagged as printed, unlike
                                // SaveLogisticCompanyDzmd, which leaves electronic waybill
                                // templates unflagged.
                                order.Islogisticsprinted = 1;
                                order.Logisticsprinttime = DateTime.Now;
                            }
                        }
                    }
                }
            }
            if (IsShowPrinter)
            {
                if (bill_logisticsNo == null)
                    bill_logisticsNo = new Bill_logisticsNo();
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)
                {
                    IList<Bill_order> tmplistOrder = new List<Bill_order>();
                    foreach (var key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        var orderlist = dicDeliverPrintNoAndOrders[key];
                        foreach (var temp in orderlist)
                        {
                            tmplistOrder.Add(temp);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(tmplistOrder);
                    // After saving with auto-create, the record stores the number after the last
                    // one used, so the next batch continues from it. Example: groups got A, B and
                    // C, and the tool derives D from C, so D is saved; if derivation fails, C is
                    // saved instead.
                    if (AutoCreate)
                    {
                        var tmpNo = string.Empty;
                        // Uses cmbRule.Text directly; this is the same value as addNum, because
                        // both Auto methods pass cmbRule.Text.
                        var result1 = LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, cmbRule.Text, ref tmpNo, rdoDefault.Checked);
                        ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        if (result1)
                        {
                            bill_logisticsNo.Curlogisticsno = tmpNo;
                        }
                        else
                        {
                            bill_logisticsNo.Curlogisticsno = startLogisticNo;
                        }
                    }
                    else
                    {
                        // Auto-create is off, so nothing was generated and the typed starting
                        // number is stored as it is.
                        bill_logisticsNo.Curlogisticsno = curLogisticNo;
                    }
                }
                else
                {
                    bill_logisticsNo.Curlogisticsno = curLogisticNo;
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                // Unlike SaveLogisticCompanyDzmd, the template is not reloaded first, so any
                // in-memory changes to CurrentShipTemplate are saved together with the offsets.
                if (CurrentShipTemplate != null)
                {
                    var leftOff = DataConvert.ToInt(txtLR.Text);
                    if (leftOff == 0 || cmbLRLocation.Text == "右偏移")
                    {
                        CurrentShipTemplate.LeftOffSet = leftOff;
                    }
                    else
                    {
                        CurrentShipTemplate.LeftOffSet = -leftOff;
                    }
                    var topOff = DataConvert.ToInt(txtTB.Text);
                    if (topOff == 0 || cmbTBLocation.Text == "下偏移")
                    {
                        CurrentShipTemplate.TopOffSet = topOff;
                    }
                    else
                    {
                        CurrentShipTemplate.TopOffSet = -topOff;
                    }
                    CurrentShipTemplate.Modifytime = System.DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
                }
            }
            if (errors.Length > 0)
            {
                // Example: failures for orders "A1" and "B2" collect "A1，B2，", which becomes the
                // prefix, then "A1，B2", then the failure suffix. TrimEnd removes only trailing
                // full-width commas.
                errors = "订单号:" + errors.TrimEnd('，') + "运单号生成失败";
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 保存订单中的运单信息
        /// </summary>
        /// <param name="dicPrinterAndOrders"></param>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // Flattens the printer → key → orders nesting into one list, stamps Modifytime on each
            // order and saves them all in one presenter call. An order that appears under two keys
            // is added twice.
            IList<Bill_order> listOrder = new List<Bill_order>();
            foreach (string printer in dicPrinterAndOrders.Keys)
            {
                Dictionary<string, IList<Bill_order>> ordersByLogisticNo = dicPrinterAndOrders[printer];
                foreach (string logisticNo in ordersByLogisticNo.Keys)
                {
                    IList<Bill_order> orders = ordersByLogisticNo[logisticNo];
                    foreach (Bill_order order in orders)
                    {
                        order.Modifytime = DateTime.Now;
                        listOrder.Add(order);
                    }
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
        }

        #region  界面检查，按钮操作

        /// <summary>
        /// Returns the collected messages with the trailing full-width comma removed, or an empty
        /// string when nothing was added. For electronic waybill templates the text is never empty,
        /// because a label is always appended.
        /// </summary>
        public string Check()
        {
            StringBuilder sbmsg = new StringBuilder();
            bool IsDzmd = false;
            if (IsShowPrinter)
            {
                // A printer is required only in printer mode. SelectedIndex is -1 when nothing is
                // selected.
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    sbmsg.Append("请选择打印机，");
                }
            }
            if (IsShowPrinter)
            {
                // Printer mode needs a template name, while company-only mode needs only a company
                // name, because that is all cmbShipTemplate_SelectedIndexChanged fills in there.
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
                {
                    sbmsg.Append("请选择快递单模板，");
                }
            }
            else
            {
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.Shipcompanyname))
                {
                    sbmsg.Append("请选择物流公司，");
                }
            }
            //检查运单号
            if (CurrentShipTemplate != null && !string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
            {
                // The presenter decides from the template name whether it is an electronic waybill
                // template. Without a named template, IsDzmd stays false and the manual-number
                // checks below run.
                IsDzmd = ShipTmpAndLogisticNoPresenter.IsDzmd(CurrentShipTemplate.ShipTemplateName);
            }
            if (!IsDzmd)
            {
                string logisticNo = txtLogisticNo.Text.Trim();
                if (chkAuto.Checked)
                {
                    // A starting number is required and checked against the company's rule only
                    // when auto-generation is ticked. The rule check uses the same rdoDefault mode
                    // that generation later uses.
                    if (string.IsNullOrEmpty(logisticNo))
                    {
                        sbmsg.Append("请输入起始运单号，");
                    }
                }
                if (!string.IsNullOrEmpty(logisticNo) && chkAuto.Checked)
                {
                    var result = LogisticNoTool.CheckLogisticsNo(CurrentShipTemplate.Shipcompanyid, txtLogisticNo.Text.Trim(), rdoDefault.Checked);
                    if (!result)
                    {
                        sbmsg.Append("起始运单号不符合快递公司规则");
                    }
                }
            }
            else
            {
                // Electronic waybill templates skip the number checks and instead append labels
                // chosen by markers in the template or company name. The labels are appended back
                // to back with no separator.
                if (CurrentShipTemplate.ShipTemplateName.Contains("顺丰"))
                {
                    sbmsg.Append("顺丰电子面单");
                }
                else
                {
                    sbmsg.Append("电子面单");
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("网点账号"))
                {
                    if (CurrentShipTemplate.ShipTemplateName.Contains("圆通"))
                    {
                        sbmsg.Append("圆通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("中通"))
                    {
                        sbmsg.Append("中通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("申通"))
                    {
                        sbmsg.Append("申通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("韵达"))
                    {
                        sbmsg.Append("韵达网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                    {
                        sbmsg.Append("安能网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("汇通"))
                    {
                        sbmsg.Append("百世网点账号");
                    }
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("供应链"))
                {
                    sbmsg.Append("百世供应链");
                }
            }
            if (IsShowPrinter)
            {
                // Only a downward offset above 4 is reported; an upward offset has no limit.
                // Example: 5 with the down choice adds the message, while 5 with the up choice
                // passes.
                var topOff = DataConvert.ToInt(txtTB.Text);
                if (cmbTBLocation.Text == "下偏移")
                {
                    if (topOff > 4)
                    {
                        sbmsg.Append("下偏移不能大于4，");
                    }
                }

            }

            return sbmsg.ToString().TrimEnd('，');

        }




        /// <summary>
        /// 如果是设置物流公司信息，没选择自动生成运单号的时候，进行控件隐藏等处理，此处不允许合并运单号。
        /// </summary>
        /// <param name="IsShowPrinter"></param>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            // Binding a DataSource below can raise cmbShipTemplate's SelectedIndexChanged, whose
            // handler branches on IsShowPrinter, so the flag has to be set first.
            this.IsShowPrinter = IsShowPrinter;
            if (IsMultiPrinter)
            {
                // Index 0 makes AutoType return 2 and index 1 makes it return 1, so multi-printer
                // hosts start in the mode that only fills in missing numbers.
                cmbAutoType.SelectedIndex = 0;
            }
            else
            {
                cmbAutoType.SelectedIndex = 1;
            }
            if (IsShowCount)
            {
                chkUnite.Visible = true;
            }
            else
            {
                chkUnite.Visible = false;
            }
            // Company-only mode hides the printer, offset and start-number controls, renames the
            // labels and moves the waybill group up 40 pixels into the space left by the hidden
            // offset panel.
            if (!IsShowPrinter)
            {
                lblPrinter.Visible = false;
                lblTip.Visible = false;
                cmbPrinter.Visible = false;
                lblPrinter.Text = "快递公司";
                chkAuto.Text = "同时修改运单号";
                lblShipTmp.Text = "快递公司";
                panelLoation.Visible = false;
                grpLogisticNo.Top = grpLogisticNo.Top - 40;
                chkAuto.Checked = false;
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                // The company DataTable binds on its Shipcompanyname and Shipcompanyid columns. In
                // this mode the template handler builds CurrentShipTemplate from the selected row.
                DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                cmbShipTemplate.DataSource = dt;
                // Restores the company saved by the Auto methods. A missing or non-positive id
                // leaves nothing selected, and Check then reports that a company is required.
                int logisticShipCompanyId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
                if (logisticShipCompanyId <= 0)
                {
                    cmbShipTemplate.SelectedIndex = -1;
                }
                else
                {
                    cmbShipTemplate.SelectedValue = logisticShipCompanyId;
                }
            }
            else
            {
                chkAuto.Checked = true;
                // Printer mode lists templates from the presenter, keeping them in
                // listShipTemplate for the handler's lookups by Id.
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                cmbPrinter.Items.Clear();
                IList<string> listPrinters = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    // In multi-printer mode, only printers from the saved ';'-separated list are
                    // offered. Example: "P1;P2" gives two entries, and a trailing ';' gives an
                    // extra empty entry.
                    var printers = _printSet.Logisticsprinters.Split(';');
                    foreach (var printer in printers)
                    {
                        listPrinters.Add(printer);
                    }
                }
                else
                {
                    listPrinters = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (var printer in listPrinters)
                {
                    cmbPrinter.Items.Add(printer);
                }
                var defaultShipTmpId = 0;
                // Never changed below, so the number lookup at the end of this block is made with
                // an empty printer name.
                var curPrinter = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        // Reselects the saved single printer when it is still installed, otherwise
                        // the first one. Setting SelectedIndex 0 on an empty combo throws
                        // ArgumentOutOfRangeException, which is caught and logged so that
                        // initialisation goes on.
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && listPrinters.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {

                            cmbPrinter.Text = _printSet.Logisticsprinters;

                        }
                        else
                        {
                            try
                            {
                                cmbPrinter.SelectedIndex = 0;
                            }
                            catch
                            {
                                Renrafen.CommonUtil.Log.WriteLog("请检查打印机是否开启。");
                            }
                        }
                        defaultShipTmpId = _printSet.Defaultlogisticsid;
                    }
                    else
                    {
                        try
                        {
                            cmbPrinter.SelectedIndex = 0;
                        }
                        catch
                        {
                            Renrafen.CommonUtil.Log.WriteLog("请检查打印机是否开启。");
                        }
                        // In multi-printer mode the default template comes from the
                        // printer-to-template mappings. The loop does not break, so when several
                        // mappings match, the last one wins.
                        listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (listPrinterToTmp != null && listPrinterToTmp.Count > 0)
                        {
                            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
                            {
                                if (printerToTmp.Printers == cmbPrinter.Text)
                                {
                                    defaultShipTmpId = printerToTmp.Logisticstmpid;
                                }
                            }
                        }

                    }
                }
                // With a default template, this selects it, copies its signed offsets into a
                // direction and a magnitude, and makes it current. Example: TopOffSet -3 gives the
                // up choice and "3".
                if (defaultShipTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = defaultShipTmpId;
                    foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                    {
                        if (shipTemplate.Id != defaultShipTmpId)
                        {
                            continue;
                        }
                        if (shipTemplate.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = shipTemplate.TopOffSet.ToString();
                        }
                        if (shipTemplate.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = shipTemplate.LeftOffSet.ToString();
                        }
                        CurrentShipTemplate = shipTemplate;
                        break;
                    }
                    // Shows the last saved current number for that template as the next starting
                    // number.
                    var logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(defaultShipTmpId, curPrinter);
                    if (logisticsNo != null)
                    {
                        txtLogisticNo.Text = logisticsNo.Curlogisticsno;
                    }
                }
                else
                {
                    // Without a default, the first template is selected. This throws if the
                    // template list is empty.
                    cmbShipTemplate.SelectedIndex = 0;
                }
            }
            #region  界面初始化，从配置文件中读取保存的信息
            var rule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = rule;
            // Defaults to ticked; nothing in this control writes "UniteLogisticNo".
            chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            // The page choice is stored per template under a key prefixed with the template id.
            // The rdbFirst, rdbTwo and rdbThree click handlers write the values read here, and an
            // unrecognised value leaves the radio buttons as they are.
            string printPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (printPage == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (printPage == "thirdPage")
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (printPage == "secondPage")
            {
                // For companies whose name has this marker, the unprefixed key is consulted once:
                // its value is copied into the id-prefixed key and the unprefixed key is then
                // blanked, so later reads follow the per-template value.
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    printPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (printPage == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            // A read that yields an empty string is turned into "ByNotPDD" and written back. An
            // absent entry defaults to "ByShop".
            string type = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (string.IsNullOrEmpty(type))
            {
                type = "ByNotPDD";
                ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByNotPDD");
            }
            // Checks exactly one of the five type radios. An unrecognised value leaves the
            // designer default, rdbPrintByShop, checked.
            if (type == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (type == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;

            }
            else if (type == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (type == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (type == "ByNotPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
            }
            //判断菜鸟
            var isCaiNiaoPrint = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            var pddTool = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");

            // Detached while rebinding and preselecting, so that these programmatic selection
            // changes are not written back to config as if the user had chosen them; reattached
            // below.
            cmbPrintTool.SelectedIndexChanged -= cmbPrintTool_SelectedIndexChanged;
            cmbPrintTool.DataSource = GetPrintTool();
            cmbPrintTool.DisplayMember = "Name";
            cmbPrintTool.ValueMember = "Value";
            // When no tool is stored, one is derived from the print type and the flag read above,
            // and then saved. In the "ByPDD"/"ByNotPDD" case, the combo keeps whatever item the
            // binding selected.
            if (string.IsNullOrEmpty(pddTool))
            {
                if (type == "ByPDD" || type == "ByNotPDD")
                {
                    pddTool = "pddtool";
                }
                else if (isCaiNiaoPrint == "true")
                {
                    cmbPrintTool.SelectedValue = "sszgtool";
                    pddTool = "sszgtool";
                }
                else
                {
                    cmbPrintTool.SelectedValue = "pttool";
                    pddTool = "pttool";
                }
                ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", pddTool);
            }
            else
            {
                cmbPrintTool.SelectedValue = pddTool;
            }
            cmbPrintTool.SelectedIndexChanged += cmbPrintTool_SelectedIndexChanged;

            // The extra-template combo is enabled only for company names with either marker. Its
            // per-template value is stored under a key prefixed with the template id.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;

                String tempValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                // A stored "true" or "false" is rewritten to "0" and read again, so the combo is
                // given a value that exists in GetMoreTemp's list.
                if (tempValue == "true" || tempValue == "false")
                {
                    ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    tempValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> lb = GetMoreTemp();
                cmbMoreTemp.DataSource = lb;
                cmbMoreTemp.DisplayMember = "Name";
                cmbMoreTemp.ValueMember = "Value";
                cmbMoreTemp.SelectedValue = tempValue;

            }
            else
            {
                cmbMoreTemp.Enabled = false;
            }


            // rdbPrintByKdn is shown only for company names with either marker. Elsewhere it stays
            // hidden even if the saved type checked it above.
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }


            #endregion
        }

        //初始化界面
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int logisticShipCompanyId)
        {
            // This overload repeats the first one, but takes the company or template id from its
            // parameter instead of from saved settings. The flag is set first for the same reason:
            // binding can raise the template handler.
            this.IsShowPrinter = IsShowPrinter;
            if (IsMultiPrinter)
            {
                cmbAutoType.SelectedIndex = 0;
            }
            else
            {
                cmbAutoType.SelectedIndex = 1;
            }
            if (IsShowCount)
            {
                chkUnite.Visible = true;
            }
            else
            {
                chkUnite.Visible = false;
            }
            if (!IsShowPrinter)
            {
                lblPrinter.Visible = false;
                lblTip.Visible = false;
                cmbPrinter.Visible = false;
                lblPrinter.Text = "快递公司";
                chkAuto.Text = "同时修改运单号";
                lblShipTmp.Text = "快递公司";
                panelLoation.Visible = false;
                grpLogisticNo.Top = grpLogisticNo.Top - 40;
                chkAuto.Checked = false;
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                cmbShipTemplate.DataSource = dt;

                // Uses the caller's id instead of the saved LogisticShipCompanyId. A non-positive
                // id leaves nothing selected.
                if (logisticShipCompanyId <= 0)
                {
                    cmbShipTemplate.SelectedIndex = -1;
                }
                else
                {
                    cmbShipTemplate.SelectedValue = logisticShipCompanyId;
                }
            }
            else
            {
                chkAuto.Checked = true;
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                cmbPrinter.Items.Clear();
                IList<string> listPrinters = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    var printers = _printSet.Logisticsprinters.Split(';');
                    foreach (var printer in printers)
                    {
                        listPrinters.Add(printer);
                    }
                }
                else
                {
                    listPrinters = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (var printer in listPrinters)
                {
                    cmbPrinter.Items.Add(printer);
                }
                var defaultShipTmpId = 0;
                // As in the first overload, this stays empty for the number lookup below.
                var curPrinter = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && listPrinters.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {

                            cmbPrinter.Text = _printSet.Logisticsprinters;

                        }
                        else
                        {
                            try
                            {
                                cmbPrinter.SelectedIndex = 0;
                            }
                            catch
                            {
                                Renrafen.CommonUtil.Log.WriteLog("请检查打印机是否开启。");
                            }
                        }
                        // Unlike the first overload, the default template is the caller's id, not
                        // the saved Defaultlogisticsid.
                        defaultShipTmpId = logisticShipCompanyId;
                    }
                    else
                    {
                        try
                        {
                            cmbPrinter.SelectedIndex = 0;
                        }
                        catch
                        {
                            Renrafen.CommonUtil.Log.WriteLog("请检查打印机是否开启。");
                        }
                        // The mappings are loaded only to test whether any mapping matches the
                        // selected printer. A match assigns the caller's id, and no match leaves
                        // 0, which selects the first template.
                        listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (listPrinterToTmp != null && listPrinterToTmp.Count > 0)
                        {
                            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
                            {
                                if (printerToTmp.Printers == cmbPrinter.Text)
                                {
                                    defaultShipTmpId = logisticShipCompanyId;
                                }
                            }
                        }
                    }
                }
                // From here the default-template handling matches the first overload: select the
                // template, copy its signed offsets and load its current number.
                if (defaultShipTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = defaultShipTmpId;
                    foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                    {
                        if (shipTemplate.Id != defaultShipTmpId)
                        {
                            continue;
                        }
                        if (shipTemplate.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = shipTemplate.TopOffSet.ToString();
                        }
                        if (shipTemplate.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = shipTemplate.LeftOffSet.ToString();
                        }
                        CurrentShipTemplate = shipTemplate;
                        break;
                    }
                    var logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(defaultShipTmpId, curPrinter);
                    if (logisticsNo != null)
                    {
                        txtLogisticNo.Text = logisticsNo.Curlogisticsno;
                    }
                }
                else
                {
                    cmbShipTemplate.SelectedIndex = 0;
                }
            }
            #region  界面初始化，从配置文件中读取保存的信息
            // The rest of this method restores the step, the unite flag, the page, the print type,
            // the tool and the extra template exactly as the first overload does.
            var rule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = rule;
            chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            string printPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (printPage == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (printPage == "thirdPage")
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (printPage == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    printPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (printPage == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            string type = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (string.IsNullOrEmpty(type))
            {
                type = "ByNotPDD";
                ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByNotPDD");
            }
            if (type == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (type == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;

            }
            else if (type == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (type == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (type == "ByNotPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
            }
            //判断菜鸟
            var isCaiNiaoPrint = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            var pddTool = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");

            // Detached during rebinding for the same reason as in the first overload; reattached
            // once the tool is chosen.
            cmbPrintTool.SelectedIndexChanged -= cmbPrintTool_SelectedIndexChanged;
            cmbPrintTool.DataSource = GetPrintTool();
            cmbPrintTool.DisplayMember = "Name";
            cmbPrintTool.ValueMember = "Value";
            if (string.IsNullOrEmpty(pddTool))
            {
                if (type == "ByPDD" || type == "ByNotPDD")
                {
                    pddTool = "pddtool";
                }
                else if (isCaiNiaoPrint == "true")
                {
                    cmbPrintTool.SelectedValue = "sszgtool";
                    pddTool = "sszgtool";
                }
                else
                {
                    cmbPrintTool.SelectedValue = "pttool";
                    pddTool = "pttool";
                }
                ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", pddTool);
            }
            else
            {
                cmbPrintTool.SelectedValue = pddTool;
            }
            cmbPrintTool.SelectedIndexChanged += cmbPrintTool_SelectedIndexChanged;

            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;

                String tempValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (tempValue == "true" || tempValue == "false")
                {
                    ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    tempValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> lb = GetMoreTemp();
                cmbMoreTemp.DataSource = lb;
                cmbMoreTemp.DisplayMember = "Name";
                cmbMoreTemp.ValueMember = "Value";
                cmbMoreTemp.SelectedValue = tempValue;

            }
            else
            {
                cmbMoreTemp.Enabled = false;
            }


            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }


            #endregion
        }

        /// <summary>
        /// 获得更换过模板
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetMoreTemp()
        {
            // Each Value is what InitalView matches against the stored per-template setting, with
            // "0" as the default entry. The Name is only the displayed text.
            List<Bean> lb = new List<Bean>();
            Bean b = new Bean();
            b.Name = "默认模板";
            b.Value = "0";
            lb.Add(b);

            Bean b1 = new Bean();
            b1.Name = "百世快运100*80";
            b1.Value = "80";
            lb.Add(b1);


            Bean b2 = new Bean();
            b2.Name = "顺丰速运100*150";
            b2.Value = "150";
            lb.Add(b2);

            Bean b3 = new Bean();
            b3.Name = "顺丰速运100*210";
            b3.Value = "210";
            lb.Add(b3);

            Bean b4 = new Bean();
            b4.Name = "顺丰丰密100*150";
            b4.Value = "FM150";
            lb.Add(b4);

            Bean b5 = new Bean();
            b5.Name = "顺丰丰密100*210";
            b5.Value = "FM210";
            lb.Add(b5);
            return lb;
        }

        private void cmbPrintTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null when nothing is selected or the combo is unbound, so nothing
            // is saved then. InitalView detaches this handler while it fills the combo.
            if (cmbPrintTool.SelectedValue!=null)
            {
                ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", cmbPrintTool.SelectedValue.ToString());
            }
        }


        #region 模板组件列表
        /// <summary>
        /// 获取打印组件列表
        /// </summary>
        public List<Bean> GetPrintTool()
        {
            // The Value strings "pttool", "pddtool" and "sszgtool" are the tool ids that
            // InitalView, btnSetShipTemplate_Click and btnSetContent_Click compare against the
            // stored setting.
            List<Bean> lb = new List<Bean>();
            Bean b = new Bean();
            b.Name = "非菜鸟打印组件";
            b.Value = "pttool";
            lb.Add(b);

            Bean b1 = new Bean();
            b1.Name = "拼多多打印组件";
            b1.Value = "pddtool";
            lb.Add(b1);


            Bean b2 = new Bean();
            b2.Name = "菜鸟打印组件";
            b2.Value = "sszgtool";
            lb.Add(b2);
            return lb;
        }
        #endregion

        /// <summary>
        /// Also runs when InitalView sets SelectedIndex on cmbPrinter. It switches the template to
        /// the one mapped to the chosen printer and reloads that pair's current number.
        /// </summary>
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string curPrinter = cmbPrinter.Text;
            if (listPrinterToTmp == null)
            {
                // Loaded lazily the first time a printer is chosen, unless InitalView already
                // loaded it in multi-printer mode.
                listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
            }
            if (listPrinterToTmp.Count == 0)
            {
                return;
            }
            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
            {
                if (printerToTmp.Printers == curPrinter)
                {
                    // Selects by display text, which raises the template handler when the
                    // selection actually changes. Unlike InitalView, the first matching mapping
                    // wins here because of the break.
                    cmbShipTemplate.Text = printerToTmp.Logisticstmpname;
                    CreateLogisticNo();
                    break;
                }
            }
        }

        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int defaultShipTmpId = 0;
            if (IsShowPrinter)
            {
                // Printer mode looks the selected Id up in listShipTemplate. When no template has
                // that Id, CurrentShipTemplate keeps its previous value and the offsets are not
                // updated.
                defaultShipTmpId = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                {
                    if (shipTemplate.Id == defaultShipTmpId)
                    {
                        CurrentShipTemplate = shipTemplate;
                        if (shipTemplate.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = shipTemplate.LeftOffSet.ToString();
                        }
                        if (shipTemplate.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = shipTemplate.TopOffSet.ToString();
                        }
                        break;
                    }
                }
            }
            else
            {
                // Company-only mode keeps one template object that holds only the company name and
                // id, so Check and the stamping methods can read Shipcompanyname from it.
                if (CurrentShipTemplate == null)
                {
                    CurrentShipTemplate = new Sys_shipTemplate();
                }
                CurrentShipTemplate.Shipcompanyname = cmbShipTemplate.Text;
                CurrentShipTemplate.Shipcompanyid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            }

            //自动生成运单号
            if (chkAuto.Checked)
            {
                // Decides whether the rule-mode radios are shown. For one exact company name, and
                // for any name without these markers, only sequential increment is used and the
                // radios are hidden. For the other marked names, the mode is read from a
                // per-company setting that defaults to special rules.
                if (CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        rdoDefault.Checked = false;
                        rdoAdd.Visible = false;
                        rdoDefault.Visible = false;
                    }
                    else
                    {
                        var isDefault = DataConvert.ToBoolean(ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = !isDefault;
                        rdoDefault.Checked = isDefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    var isDefault = DataConvert.ToBoolean(ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    var isDefault = DataConvert.ToBoolean(ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else
                {
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = true;
                    rdoDefault.Checked = false;
                    rdoAdd.Visible = false;
                    rdoDefault.Visible = false;
                }

            }

            // Electronic waybill templates turn off manual number generation: the waybill group is
            // disabled and auto-generation is unticked, while ordinary templates re-enable both.
            if (cmbShipTemplate.Text.Contains("电子面单"))
            {
                //--绑定可以选择的面单
                if (cmbShipTemplate.Text.Contains("网点账号"))
                {
                    btnCanDzmdManage.Visible = false;
                    cmbDzmdID.Visible = true;
                    // The account key is chosen from the first marker found in the template text,
                    // in a fixed order. A text with no marker leaves the list empty.
                    // cmbDzmdID_SelectedIndexChanged uses the same order.
                    var dzmdInfoList = new List<Info>();
                    if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("ytAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("ztAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("stAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("ydAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("anAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("gylAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                    {
                        dzmdInfoList = GetDzmdIdList("bsAccount");
                    }


                    if (dzmdInfoList.Count > 0)
                    {
                        // Detached while binding so that the automatic first selection is not
                        // saved over the stored account. The stored account is then reselected and
                        // the handler is called once by hand to persist it.
                        cmbDzmdID.SelectedIndexChanged -= cmbDzmdID_SelectedIndexChanged;
                        cmbDzmdID.DataSource = dzmdInfoList;
                        cmbDzmdID.DisplayMember = "Name";
                        cmbDzmdID.ValueMember = "Id";
                        cmbDzmdID.SelectedIndexChanged += cmbDzmdID_SelectedIndexChanged;
                        if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                        {
                            // The saved account number is the slot id of an entry in the list.
                            // Example: a saved "3" selects the entry whose id is "3"; a missing
                            // value or one not in the list selects index 0.
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                        {
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                        {
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                        {
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                        {
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                        {
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                        {
                            var index = Math.Max(0, dzmdInfoList.FindIndex(x => x.Id == ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "")));
                            if (dzmdInfoList.Count > index)
                            {
                                cmbDzmdID.SelectedIndex = index;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                    }
                    else
                    {
                        // No accounts are configured, so the combo is unbound and shows nothing.
                        cmbDzmdID.DataSource = null;
                        cmbDzmdID.DisplayMember = "Name";
                        cmbDzmdID.ValueMember = "Id";
                    }
                    // For account-based electronic waybills, every management button and the whole
                    // number group are disabled.
                    btnCanDzmdManage.Enabled = false;
                    btnShipTemplate.Enabled = false;
                    btnSetShipTemplate.Enabled = false;
                    btnSendGoodsAddressManage.Enabled = false;
                    grpLogisticNo.Enabled = false;
                    chkAuto.Checked = false;
                }
                else
                {
                    // Other electronic waybill templates keep the management buttons enabled, but
                    // manual numbering stays off.
                    btnCanDzmdManage.Visible = true;
                    cmbDzmdID.Visible = false;
                    btnCanDzmdManage.Enabled = true;
                    btnSendGoodsAddressManage.Enabled = true;
                    btnShipTemplate.Enabled = true;
                    btnSetShipTemplate.Enabled = true;
                    grpLogisticNo.Enabled = false;
                    chkAuto.Checked = false;

                }
            }
            else
            {
                btnCanDzmdManage.Visible = true;
                cmbDzmdID.Visible = false;
                btnShipTemplate.Enabled = true;
                btnSetShipTemplate.Enabled = true;

                // Ordinary templates disable the sheet-count and address buttons, tick
                // auto-generation and, in printer mode, load the saved current number for the
                // template and printer.
                btnCanDzmdManage.Enabled = false;
                btnSendGoodsAddressManage.Enabled = false;
                grpLogisticNo.Enabled = true;
                chkAuto.Checked = true;
                if (IsShowPrinter)
                {
                    CreateLogisticNo();
                }
            }
            // Repeats the page restore from InitalView, so switching templates shows the page
            // saved for the newly selected template id.
            string printPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (printPage == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (printPage == "thirdPage")
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (printPage == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    printPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (printPage == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
        }

        /// <summary>
        /// Scans up to 50 account slots and does not stop at an empty one. Example: slot 3 of
        /// "ytAccount" reads the label key "ytAccountName03" and the value key "ytAccount03", while
        /// slot 1 reads the plain "ytAccount" value key. The entry Id is the unpadded slot number,
        /// here "3".
        /// </summary>
        private List<Info> GetDzmdIdList(string shipName)
        {
            var dzmdInfoList = new List<Info>();
            for (int i = 0; i < 50; i++)
            {
                var configName = ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "Name" + (i + 1).ToString().PadLeft(2, '0'), "");
                if (i == 0)
                {
                    // A slot with no label but a value shows only the value; a slot with neither
                    // is skipped. When a label is present, it is shown with the value in brackets,
                    // even when that value is empty.
                    if (string.IsNullOrEmpty(configName))
                    {
                        if (!string.IsNullOrEmpty(ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")))
                        {
                            dzmdInfoList.Add(new Info() { Id = "1", Name = ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") });
                        }
                    }
                    else
                    {
                        dzmdInfoList.Add(new Info() { Id = "1", Name = configName + "(" + ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") + ")" });
                    }
                }
                else
                {

                    if (string.IsNullOrEmpty(configName))
                    {
                        if (!string.IsNullOrEmpty(ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")))
                        {
                            dzmdInfoList.Add(new Info() { Id = (i + 1).ToString(), Name = ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") });
                        }
                    }
                    else
                    {
                        dzmdInfoList.Add(new Info() { Id = (i + 1).ToString(), Name = configName + "(" + ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") + ")" });
                    }
                }
            }
            return dzmdInfoList;
        }

        private void CreateLogisticNo()
        {
            // Loads the saved number record for the template and printer pair. CreateNewLogisticNo
            // keeps that record's Curlogisticsno pointing at the next number to use.
            var logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(DataConvert.ToInt(cmbShipTemplate.SelectedValue), cmbPrinter.Text);
            if (logisticsNo == null)
            {
                // No record yet: the start number is cleared and the step is reset to "1", so
                // Check will ask for a start number before generating.
                txtLogisticNo.Text = "";
                cmbRule.Text = "1";
            }
            else
            {
                cmbRule.Text = logisticsNo.Autoadd.ToString();
                txtLogisticNo.Text = logisticsNo.Curlogisticsno;
            }

        }

        #endregion

        private void btnShipTemplate_Click(object sender, EventArgs e)
        {
            // The dialog gets the full template list from the parameterless presenter call, while
            // the combo is refilled below with the same filtered call used by InitalView.
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = PrintSetPresenter;
            IList<Sys_shipTemplate> allShipTemplates = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate();
            view.InitalView(allShipTemplates);
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (!IsShowPrinter)
                {
                    // Rebinding can raise the template handler. In printer mode, listShipTemplate
                    // is replaced first so that handler finds the new templates by Id.
                    DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = dt;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }

            }
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            // The checked branch reads CurrentShipTemplate.Shipcompanyname, so a template must
            // already be current when the box is ticked. InitalView's company-only mode only ever
            // unticks it.
            if (chkAuto.Checked)
            {
                lblLogisticNo.Visible = true;
                lblPic.Visible = true;
                txtLogisticNo.Visible = true;
                lblAdd.Visible = true;
                cmbRule.Visible = true;
                cmbAutoType.Visible = true;
                // Same rule-mode radio logic as in cmbShipTemplate_SelectedIndexChanged, so
                // ticking the box restores the per-company choice.
                if (CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        rdoDefault.Checked = false;
                        rdoAdd.Visible = false;
                        rdoDefault.Visible = false;
                    }
                    else
                    {
                        var isDefault = DataConvert.ToBoolean(ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = !isDefault;
                        rdoDefault.Checked = isDefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    var isDefault = DataConvert.ToBoolean(ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    var isDefault = DataConvert.ToBoolean(ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else
                {
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = true;
                    rdoDefault.Checked = false;
                    rdoAdd.Visible = false;
                    rdoDefault.Visible = false;
                }

            }
            else
            {
                // Unticking hides every number-generation control, including the auto-type combo,
                // which the template handler never hides.
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                cmbAutoType.Visible = false;
            }
        }

        private void btnSetShipTemplate_Click(object sender, EventArgs e)
        {

            // The flag given to the manager is true when no tool is stored or it is "pddtool", and
            // true for "sszgtool" only when the IsCaiNiaoPrint setting is "true". It is false for
            // "pttool" and for any other value.
            bool isDefault = false;
            var pddTool = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            var isCaiNiaoPrint = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            if (string.IsNullOrEmpty(pddTool)||pddTool=="pddtool")
            {
                isDefault = true;
            }
            else if (pddTool == "sszgtool")
            {
                if (isCaiNiaoPrint == "true")
                {
                    isDefault = true;
                }
                else
                {
                    isDefault = false;
                }
            }


            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(cmbShipTemplate.Text,isDefault);
            // Reloads the current template after the manager closes, and keeps its Id so it can be
            // reselected once the combo has been rebound.
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate != null)
            {
                var tmpId = CurrentShipTemplate.Id;
                if (!IsShowPrinter)
                {
                    DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = dt;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }

                // Rebinding selects the first item, so the previous template is reselected by Id,
                // which raises the handler and refreshes the offsets.
                cmbShipTemplate.SelectedValue = tmpId;
            }
            else
            {
                if (!IsShowPrinter)
                {
                    DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = dt;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }
                // The template could not be reloaded, so value 0 is selected; no template normally
                // has Id 0, so this leaves no matching selection.
                cmbShipTemplate.SelectedValue = 0;
            }

        }

        private void btnCanDzmdManage_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 returns 0 for a null selection and throws for a value it cannot
            // convert.
            ShipTmpAndLogisticNoPresenter.CanDzmdManage(Convert.ToInt32(cmbShipTemplate.SelectedValue));
        }


        /// <summary>
        /// 发货人信息管理
        /// </summary>
        private void btnSendGoodsAddressManage_Click(object sender, EventArgs e)
        {
            // Picks the address manager by the stored print type. "ByShop", "ByKdn", an empty
            // value and any unknown value all use the general manager.
            var printType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "");
            if (printType == "ByAccount")
            {
               ShipTmpAndLogisticNoPresenter.TMSSendGoodsAddressManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else if (printType == "ByPDD")
            {
                 ShipTmpAndLogisticNoPresenter.PDDSendGoodsAddressManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else if (printType == "ByNotPDD")
            {
                ShipTmpAndLogisticNoPresenter.NotPDDSendGoodsAddressManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else
            {
                ShipTmpAndLogisticNoPresenter.SendGoodsAddressManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
        }

        private void cmbDzmdID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the chosen slot Id under the same per-courier key that
            // cmbShipTemplate_SelectedIndexChanged reads, testing the markers in the same order so
            // the two stay paired.
            if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
            {
                ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }

        }

        private void btnSetContent_Click(object sender, EventArgs e)
        {
            // Reloads the template and sets IsDzmd from its name before the content editor opens,
            // so the editor sees the saved state.
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate.ShipTemplateName.Contains("电子面单"))
            {
                CurrentShipTemplate.IsDzmd = true;
            }
            else
            {
                CurrentShipTemplate.IsDzmd = false;
            }
            var pddTool = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            bool isDefault = false;
            var isCaiNiaoPrint = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            // Unlike btnSetShipTemplate_Click, "sszgtool" always gives true here, whatever the
            // IsCaiNiaoPrint setting is.
            if (string.IsNullOrEmpty(pddTool) || pddTool == "pddtool")
            {
                isDefault = true;
            }
            else if (pddTool == "sszgtool")
            {
                isDefault = true;
            }
            else if (pddTool == "pttool")
            {
                isDefault = false;
            }
            ShipTmpAndLogisticNoPresenter.ShowSetContent(CurrentShipTemplate, isDefault);
        }

        private void rdbTwo_Click(object sender, EventArgs e)
        {
            // The page radios are set by hand, and the choice is stored under a key prefixed with
            // the selected template id, so each template keeps its own page.
            rdbFirst.Checked = false;
            rdbTwo.Checked = true;
            rdbThree.Checked = false;
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
        }

        private void rdbThree_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = false;
            rdbTwo.Checked = false;
            rdbThree.Checked = true;
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
        }

        private void rdbPrintByShop_Click(object sender, EventArgs e)
        {
            // The print type is stored globally, not per template. InitalView and
            // btnSendGoodsAddressManage_Click read it back.
            rdbPrintByShop.Checked = true;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
        }

        private void rdbPrintByCNAccount_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = true;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByAccount");
        }

        /// <summary>
        /// This type is offered only while rdbPrintByKdn is visible, which InitalView allows only
        /// for certain company names.
        /// </summary>
        private void rdbPrintByKdn_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = true;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByKdn");
        }

        private void rdbPrintByPDD_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = true;
            rdbPrintByNotPDD.Checked = false;
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByPDD");
        }

        private void rdbPrintByNotPDD_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = true;
            // InitalView and btnSendGoodsAddressManage_Click treat "ByNotPDD" the same way as
            // "ByPDD" when choosing the default tool, but they call a different address manager
            // for it.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByNotPDD");

        }

        private void rdbFirst_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = true;
            rdbTwo.Checked = false;
            rdbThree.Checked = false;
            // Stores "firstPage" per template id, which InitalView and the template handler turn
            // back into rdbFirst being checked.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "firstPage");
        }
    }
}
