/*
 * Collects the printing settings for waybill printing (printer, waybill template or carrier,
 * waybill-number rules, print offsets, e-waybill options) and uses them to assign print batches,
 * waybill numbers and carrier data to orders. The control runs in one of two modes, chosen by
 * InitalView through IsShowPrinter. Printer mode binds templates and printers and keeps
 * per-template start numbers and offsets. Company mode binds carriers only and never touches
 * printers or offsets. The host must assign ShipTmpAndLogisticNoPresenter, call InitalView, may
 * call Check to validate, and then calls AutoSaveLogisticCompany or AutoCreateLogisticNo. Those
 * group orders into print batches, fill in order fields, and persist the orders, the number cache
 * and the template. Most other handlers read or write user settings through ToolServer.ConfigData
 * so that choices survive restarts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using jalrero.OrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.Enum;
using System.Data;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderPrint.View
{
    public partial class ShipTmpAndLogisticNoView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set only by InitalView. True selects printer mode (templates, printers, offsets, start
        /// numbers); false selects company-only mode. Nearly every method branches on it, so
        /// InitalView must run before any other member is used.
        /// </summary>
        private bool IsShowPrinter;
        /// <summary>
        /// Set through isCheckAuto. When false, cmbShipTemplate_SelectedIndexChanged unchecks
        /// chkAuto again after it has checked it for a non-e-waybill template, so numbers are not
        /// generated automatically.
        /// </summary>
        private bool isAuto = true;
        /// <summary>
        /// Print settings loaded by InitalView in printer mode; null in company mode or when the
        /// presenter returns none. After a save, AutoSaveLogisticCompany and AutoCreateLogisticNo
        /// update its printer list and default template and write it back.
        /// </summary>
        private Bill_printSet _printSet = null;
        /// <summary>
        /// Number-usage record, created on the first save and then reused. Each save overwrites its
        /// template id, name, printers, time and step before handing it to SaveShipTmpLogisticNo.
        /// </summary>
        private Bill_logisticsNo bill_logisticsNo = null;
        /// <summary>
        /// Result map from print-batch number to orders. AutoSaveLogisticCompany and
        /// AutoCreateLogisticNo clear it on entry and return it. Because the returned dictionary is
        /// this same object, a caller must copy it before calling either method again.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

        /// <summary>
        /// Templates bound to cmbShipTemplate in printer mode. cmbShipTemplate_SelectedIndexChanged
        /// finds CurrentShipTemplate in this list by Id, so it must be refreshed whenever the combo
        /// is rebound.
        /// </summary>
        private IList<Sys_shipTemplate> listShipTemplate =  new List<Sys_shipTemplate>();
        /// <summary>
        /// Printer-to-template mappings, loaded on the first printer change and kept for later
        /// changes in cmbPrinter_SelectedIndexChanged.
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// 打印机
        /// </summary>
        public string Printer
        {
            // Returns the shown printer name, or an empty string when nothing is selected.
            // SaveLogisticCompanyDzmd and CreateNewLogisticNo copy it onto each order.
            get { return cmbPrinter.Text; }
        }
        /// <summary>
        /// 快递单模板
        /// </summary>
        public Sys_shipTemplate CurrentShipTemplate { get; set; }
        /// <summary>
        /// 自动生成运单号时的处理类型。2表示没有运单号时生成运单号。1表示总是为订单生成新的运单号。
        /// </summary>
        public int AutoType
        {
            get
            {
                // Compares the displayed item text, so the result depends on the item list set in
                // the designer. InitalView selects index 0 (this text, giving 2) for multi-printer
                // setups and index 1 (giving 1) otherwise.
                if (cmbAutoType.Text == "没有运单号时，自动生成运单号")
                {
                    return 2;
                }
                return 1;
            }
        }
        /// <summary>
        /// 是否自动分配物流单号
        /// </summary>
        public bool AutoCreate
        {
            // Reads the checkbox directly. SeperateOrderLogisticNo, UniteOrderLogisticNo and
            // CreateNewLogisticNo all consult it, so toggling chkAuto changes whether existing
            // waybill numbers are cleared and whether new ones are generated.
            get { return chkAuto.Checked; }
        }
        public bool UniteLogisticNo
        {
            // Reflects chkUnite, which InitalView fills from the stored setting. The grouping
            // methods take their own isUnite argument and do not read this.
            get { return chkUnite.Checked; }
        }
        /// <summary>
        /// Both presenters are public fields that the host must set. ShipTmpAndLogisticNoPresenter
        /// is used by almost every method, including InitalView. PrintSetPresenter is only handed
        /// to the template-selection dialog.
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter;
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;
        public ShipTmpAndLogisticNoView()
        {
            // Builds the child controls. Designer-wired handlers only fire after
            // InitializeComponent has attached them, so the designer's own Checked values do not
            // run them.
            InitializeComponent();
        }
        /// <summary>
        /// 检查数据
        /// </summary>
        /// <returns></returns>
        public string Check(ref string cpCode)
        {
            // Each problem is appended with a trailing full-width comma, and the final line trims
            // those commas. An empty result means no problem was found.
            StringBuilder sb = new StringBuilder();
            bool isDzmd = false;
            // In printer mode, a printer must be selected; SelectedIndex is -1 when none is.
            if (IsShowPrinter && cmbPrinter.SelectedIndex <= -1)
            {
                sb.Append("请选择打印机，");
            }
            if (IsShowPrinter)
            {
                // Printer mode needs a template with a name, while company mode only needs a
                // carrier name, because company mode fills CurrentShipTemplate with just the
                // company name and id.
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
                {
                    sb.Append("请选择快递单模板，");
                }
            }
            else
            {
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.Shipcompanyname))
                {
                    sb.Append("请选择物流公司，");
                }
            }
            // The e-waybill decision is made by the presenter from the template name; it stays
            // false when there is no named template.
            if (CurrentShipTemplate != null && !string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
            {
                isDzmd = ShipTmpAndLogisticNoPresenter.IsDzmd(CurrentShipTemplate.ShipTemplateName);
            }
            if (!isDzmd)
            {
                // Only ordinary templates take a typed start number. It is required when automatic
                // numbering is on and must pass the carrier's format check. rdoDefault chooses
                // between the two rule sets that LogisticNoTool applies.
                string logisticNO = txtLogisticNo.Text.Trim();
                if (chkAuto.Checked && string.IsNullOrEmpty(logisticNO))
                {
                    sb.Append("请输入起始运单号，");
                }
                if (!string.IsNullOrEmpty(logisticNO) && chkAuto.Checked && !LogisticNoTool.CheckLogisticsNo(CurrentShipTemplate.Shipcompanyid, txtLogisticNo.Text.Trim(), rdoDefault.Checked))
                {
                    sb.Append("起始运单号不符合快递公司规则");
                }
            }
            else
            {
                // For e-waybill templates a label naming the kind of e-waybill is always appended,
                // so the result is never empty in this branch. Callers must tell this label apart
                // from the error text produced on the other branch.
                if (CurrentShipTemplate.ShipTemplateName.Contains("顺丰"))
                {
                    sb.Append("顺丰电子面单");
                }
                else
                {
                    sb.Append("电子面单" );
                }
                // Account-based and overseas templates add a more specific label. The chain stops
                // at the first match, testing the template name first and then the company name
                // for the last three cases.
                if (CurrentShipTemplate.ShipTemplateName.Contains("网点账号") || CurrentShipTemplate.ShipTemplateName.Contains("海外G"))
                {
                    if (CurrentShipTemplate.ShipTemplateName.Contains("圆通海外G"))
                    {
                        sb.Append("圆通海外G");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("圆通"))
                    {
                        sb.Append("圆通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("中通"))
                    {
                        sb.Append("中通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("申通"))
                    {
                        sb.Append("申通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("韵达"))
                    {
                        sb.Append("韵达网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("万象"))
                    {
                        sb.Append("万象网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                    {
                        sb.Append("安能网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("汇通"))
                    {
                        sb.Append("百世网点账号");
                    }
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("供应链"))
                {
                    sb.Append("百世供应链");
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("京东快递"))
                {
                    sb.Append("京东快递");
                }
                // For e-waybills, cpCode receives the carrier code from LogisticsCompanyGetter,
                // passed through GetCPCode so that certain short codes become their fixed long
                // forms.
                cpCode = LogisticsCompanyGetter.GetLogisticsCompany(CurrentShipTemplate.Shipcompanyid);
                cpCode = GetCPCode(cpCode);
            }
            if (IsShowPrinter)
            {
                // Only the vertical offset is limited: a downward offset above 4 millimetres is
                // rejected. For example, 5 with 下偏移 adds an error, while 5 with 上偏移 passes.
                int tbOffNum = DataConvert.ToInt(txtTB.Text);
                if (cmbTBLocation.Text == "下偏移" && tbOffNum > 4)
                {
                    sb.Append("下偏移不能大于4，");   
                }
            }
            // Strips only trailing full-width commas. For example, "请选择打印机，请选择快递单模板，" becomes
            // "请选择打印机，请选择快递单模板".
            return sb.ToString().TrimEnd(new char[] { '，' } );
        }

        /// <summary>
        /// Replaces five specific short codes with fixed longer codes and returns any other input
        /// unchanged. For example, "RFD" gives the fixed value on the next branch, and an unlisted
        /// code such as "XYZ" comes back as "XYZ".
        /// </summary>
        public string GetCPCode(string cpCode)
        {
            if (cpCode == "RFD")
            {
                cpCode = "100004928";
            }
            else if (cpCode == "YZBK")
            {
                cpCode = "5000000007756";
            }
            else if (cpCode == "AN")
            {
                cpCode = "2608021499_235";
            }
            else if (cpCode == "KY")
            {
                cpCode = "CN7000001003751";
            }
            else if (cpCode == "ZTKY")
            {
                cpCode = "3108002701_1011";
            }
            return cpCode;
        }

        /// <summary>
        /// Assigns the selected carrier and template to orders without generating waybill numbers,
        /// which is the path used for e-waybill printing. In printer mode, orders are grouped into
        /// print batches, their carrier fields are saved, and the print settings are updated. In
        /// company mode each order becomes its own batch keyed by order code, and the chosen
        /// carrier id is stored as the user default. errors is always returned empty here.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite,bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            string strPrinter = cmbPrinter.Text;
            string strAdd = cmbRule.Text;
            if (IsShowPrinter)
            {
                // Duplicate order Ids in listOrder make Add throw, so each order in the batch must
                // have a distinct Id.
                Dictionary<int, Bill_order> dicOrderId_Order = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    dicOrderId_Order.Add(order.Id, order);
                }
                // Both grouping methods give orders without a printed batch a new nine-digit batch
                // number and advance the stored counter.
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                // Copies the batch number from each grouped order back onto the listOrder instance
                // with the same Id. The rest of the method then works on the caller's own
                // instances, whichever instances the grouping returned.
                foreach (string deliverNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverNo])
                    {
                        if (dicOrderId_Order.ContainsKey(order.Id))
                        {
                            dicOrderId_Order[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                foreach (Bill_order order in listOrder)
                {
                    if (dicOrderId_Order.ContainsKey(order.Id))
                    {
                        dicOrderId_Order[order.Id].Logisticsno = order.Logisticsno;
                    }
                }
                // Rebuilds the map keyed by each order's Deliveryprintno field. Grouping keys that
                // differ from that field (new batches are keyed by the unpadded number) therefore
                // do not reach the caller.
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int i in dicOrderId_Order.Keys)
                {
                    Bill_order order = dicOrderId_Order[i];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // Only in printer mode, and only when saving, is the selected printer recorded. In
                // multi-printer mode it is appended with ';' if missing (for example "P1" plus P2
                // gives "P1;P2"); in single-printer mode it replaces the list. The selected
                // template becomes the default.
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, strAdd, strPrinter);
                if (needSaveLogisticNo&&_printSet != null)
                {
                    if (_printSet.Usemultiprinter)
                    {
                        if (!_printSet.Logisticsprinters.Contains(cmbPrinter.Text))
                        {
                            if (string.IsNullOrEmpty(_printSet.Logisticsprinters))
                            {
                                _printSet.Logisticsprinters = cmbPrinter.Text;
                            }
                            else
                            {
                                _printSet.Logisticsprinters = _printSet.Logisticsprinters + ";" + cmbPrinter.Text;
                            }
                        }
                    }
                    else
                    {
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    }
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else
            {
                // Company mode skips batching: the key is the order code, so two orders with the
                // same code would leave only the last one.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, strAdd, strPrinter);
                // SelectedValue.ToString() needs a carrier to be selected; with SelectedIndex -1
                // this call fails.
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", cmbShipTemplate.SelectedValue.ToString());
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Same flow as AutoSaveLogisticCompany, but each batch also gets a waybill number from
        /// CreateNewLogisticNo, starting at the typed start number with the step from cmbRule. An
        /// empty or null list returns null together with a message. Orders whose number could not
        /// be generated are listed in errors while the rest are still returned. The step value is
        /// saved as a user setting on every call in both modes.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            // These are read from the controls before any processing, so all batches in one call
            // use the same start number, step and printer.
            string startLogisticNo = txtLogisticNo.Text.Trim();
            string strPrinter = cmbPrinter.Text;
            string strAdd = cmbRule.Text;
            string shipCompanyName = string.Empty;
            if (IsShowPrinter)
            {
                // Duplicate order Ids make this Add throw, as in AutoSaveLogisticCompany.
                Dictionary<int, Bill_order> dicOrderId_Order = new Dictionary<int,Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    dicOrderId_Order.Add(order.Id, order);
                }
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                // Copies each batch number back onto the caller's instance with the same Id, then
                // regroups by that field so the map keys match the orders' Deliveryprintno.
                foreach (string deliverNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverNo])
                    {
                        if (dicOrderId_Order.ContainsKey(order.Id))
                        {
                            dicOrderId_Order[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int i in dicOrderId_Order.Keys)
                {
                    Bill_order order = dicOrderId_Order[i];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // The carrier name is passed so that LogisticNoTool can apply that carrier's
                // number rules when stepping from one batch to the next.
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, startLogisticNo, strAdd, strPrinter,ref errors);
                // As in AutoSaveLogisticCompany, multi-printer mode adds the printer to the list
                // only when it is missing, and single-printer mode replaces the list.
                if (needSaveLogisticNo && _printSet != null)
                {
                    if (!_printSet.Usemultiprinter || string.IsNullOrEmpty(_printSet.Logisticsprinters))
                    {
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    }
                    else if (!_printSet.Logisticsprinters.Contains(cmbPrinter.Text))
                    {
                        _printSet.Logisticsprinters = _printSet.Logisticsprinters + ";" + cmbPrinter.Text;
                    }
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            } else {
                // Company mode makes one batch per order code; CreateNewLogisticNo then numbers
                // them in dictionary order when chkAuto is checked.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, startLogisticNo, strAdd, strPrinter, ref errors);
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", cmbShipTemplate.SelectedValue.ToString());
            }
            // The step is saved under the key AddRude, which InitalView reads back into cmbRule
            // with a default of "1".
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", cmbRule.Text);

            return dicDeliverPrintNoAndOrders;
        }
        /// <summary>
        /// 不合并运单号时，计算相同运单的订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns>key打印批次号，value批次相同的所有订单</returns>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // Orders that already have a batch number and were printed keep that batch; orders
            // sharing a number stay together. Every other order loses its batch number and later
            // gets one of its own.
            Dictionary<string, IList<Bill_order>> dicLogisticsAndOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listOrderNoPrintCode = new List<Bill_order>();
            foreach (Bill_order order in listOrder)
            {
                // With automatic numbering on, every order's waybill number is cleared so that
                // CreateNewLogisticNo assigns a fresh one.
                if (AutoCreate)
                {
                    order.Logisticsno = string.Empty;
                }
                if (!string.IsNullOrEmpty(order.Deliveryprintno)&&order.Isdeliveryprinted==1)
                {
                    if (dicLogisticsAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicLogisticsAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicLogisticsAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    order.Deliveryprintno = string.Empty;
                    listOrderNoPrintCode.Add(order);
                }
            }
            // The counter lives in the user setting DeliverPrintNo. Each new order increments it
            // and takes the nine-digit zero-padded form. For example, stored "000000041" and two
            // new orders give 000000042 and 000000043, and "000000043" is saved. Past 999999999
            // the format produces ten digits.
            long deliverno = 0;
            deliverno = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (Bill_order order in listOrderNoPrintCode)
            {
                deliverno++;
                order.Deliveryprintno = string.Format("{0:d9}", deliverno);
                // The key is the unpadded number while the order carries the padded form; both
                // callers regroup by the order field, so only the padded value leaves this
                // control.
                dicLogisticsAndOrders[deliverno.ToString()] = new List<Bill_order>() { order };
            }
            // The counter is saved even when no new order was numbered, which writes back the same
            // value in padded form.
            string endDeliver = string.Format("{0:d9}", deliverno);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", endDeliver);
            return dicLogisticsAndOrders;
        }
        /// <summary>
        /// 合并运单号时，计算合并的订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns>key打印批次号，value批次相同的所有订单</returns>
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // Unlike SeperateOrderLogisticNo, orders without a batch are merged by the presenter's
            // UniteOrder, and each merged group shares one new batch number.
            Dictionary<string, IList<Bill_order>> dicLogisticsAndOrders = new Dictionary<string, IList<Bill_order>>();

            List<Bill_order> listOrderNoPrintCode = new List<Bill_order>();
            // With automatic numbering, waybill numbers are cleared and only printed orders keep
            // their batch. Without it, any order with a batch number keeps it, printed or not, and
            // existing waybill numbers stay.
            if (AutoCreate)
            {
                foreach (Bill_order order in listOrder)
                {
                    order.Logisticsno = string.Empty;
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (dicLogisticsAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicLogisticsAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicLogisticsAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        order.Deliveryprintno = string.Empty;
                        listOrderNoPrintCode.Add(order);
                    }
                }
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicLogisticsAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicLogisticsAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicLogisticsAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listOrderNoPrintCode.Add(order);
                    }
                }
            }
            // Each group returned by UniteOrder uses one counter step. For example, with stored
            // "000000010" and groups {A,B} and {C}, A and B get 000000011, C gets 000000012, and
            // "000000012" is saved.
            Dictionary<string, List<Bill_order>> listOrderNoPrintCodeAfterUnion = ShipTmpAndLogisticNoPresenter.UniteOrder(listOrderNoPrintCode);
            long deliverno = 0;
            deliverno = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (string deliverPrintNo in listOrderNoPrintCodeAfterUnion.Keys)
            {
                deliverno++;
                foreach (Bill_order order in listOrderNoPrintCodeAfterUnion[deliverPrintNo])
                {
                    order.Deliveryprintno = string.Format("{0:d9}", deliverno);
                }
                dicLogisticsAndOrders[deliverno.ToString()] = listOrderNoPrintCodeAfterUnion[deliverPrintNo];
            }
            string endDeliver = string.Format("{0:d9}", deliverno);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", endDeliver);
            return dicLogisticsAndOrders;
        }
        /// <summary>
        /// Overwrites carrier (and in printer mode template and printer) data on every order,
        /// keeping the previous values in PPCod. In printer mode it records number usage, persists
        /// the orders when saving, and stores the template with the current offsets.
        /// shipCompanyName is not read; the carrier comes from CurrentShipTemplate.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string addNum, string printer)
        {
            #region 修改订单物流相关信息
            foreach (string deliverNo in dicDeliverPrintNoAndOrders.Keys)
            {
                foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverNo])
                {
                    // Stores the previous carrier, carrier id, template name and template id
                    // joined by ';', for example "A;3;T;7", before they are replaced. An unset
                    // field shows as an empty part.
                    order.PPCod = order.Logisticscompany + ";" + order.Logisticscompanyid + ";" + order.Logisticsprinttmpname + ";" + order.Logisticsprinttmpid;
                    order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                    order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                    if (IsShowPrinter)
                    {
                        order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                        order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                        order.Logisticsprinter = Printer;
                        if (needSaveLogisticNo)
                        {
                            // When saving, templates whose name does not contain 电子面单 are marked
                            // as printed here; e-waybill orders keep their printed flag unchanged,
                            // and only the print time is set.
                            if (!order.Logisticsprinttmpname.Contains("电子面单"))
                            {
                                order.Islogisticsprinted = 1;
                            }
                            order.Logisticsprinttime = DateTime.Now;
                        }
                    }
                }
            }
            #endregion

            #region  打印时才记录记录运单号使用情况
            if (IsShowPrinter)
            {
                // Unlike CreateNewLogisticNo, this path does not set Curlogisticsno, so the record
                // keeps whatever start number it last held.
                if (bill_logisticsNo == null)
                {
                    bill_logisticsNo = new Bill_logisticsNo();
                }
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                // The step text is converted to an int; the designer list only offers 1 to 11, but
                // a stored value read into cmbRule.Text is not limited to those.
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)
                {
                    // Orders are only written when saving. The usage record and template below are
                    // stored in either case.
                    IList<Bill_order> listOrder = new List<Bill_order>();
                    foreach (string i in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[i])
                        {
                            listOrder.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                if (CurrentShipTemplate != null)
                {
                    // The template is reloaded by Id so that changes made elsewhere are kept, and
                    // only the offsets and time come from this control. If no template with that
                    // Id is found, the next lines fail.
                    CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
                    // The sign comes from the direction combo: 右偏移 keeps the value, any other text
                    // negates it, and zero stays zero. For example, 3 with 左偏移 stores -3. The
                    // vertical offset works the same way, with 下偏移 as the positive direction.
                    int left = DataConvert.ToInt(txtLR.Text);
                    if (left == 0 || cmbLRLocation.Text == "右偏移")
                    {
                        CurrentShipTemplate.LeftOffSet = left;
                    }
                    else
                    {
                        CurrentShipTemplate.LeftOffSet = -left;
                    }
                    int top = DataConvert.ToInt(txtTB.Text);
                    if (top == 0 || cmbTBLocation.Text == "下偏移")
                    {
                        CurrentShipTemplate.TopOffSet = top;
                    }
                    else
                    {
                        CurrentShipTemplate.TopOffSet = -top;
                    }
                    CurrentShipTemplate.Modifytime = DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
                }
            }
            #endregion
            return dicDeliverPrintNoAndOrders;
        }
        /// <summary>
        /// Assigns waybill numbers batch by batch. Batches whose first order has Logisticstype
        /// 1 (virtual goods, 无需物流) are skipped. The first numbered batch takes the start number as typed. Each later
        /// batch asks LogisticNoTool for a number from the previous one and the step addNum.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string startLogisticNo, string addNum, string printer,ref string errors)
        {
            // startLogisticNoBak keeps the typed start number for the saved record.
            // startLogisticNo then tracks the last number assigned, and nextLogisticNo receives
            // each new number from LogisticNoTool.
            string startLogisticNoBak = startLogisticNo;
            string nextLogisticNo = startLogisticNo;
            // i counts numbered batches. Only the first batch (i == 0) uses the typed number
            // unchanged; skipped batches do not advance i.
            int i = 0;
            bool Enabled = true;
            if (AutoCreate)
            {
                foreach (string deliverNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> listOrderOneDeliverNo = dicDeliverPrintNoAndOrders[deliverNo];
                    // Only the first order of each batch is checked, so every batch must hold at
                    // least one order.
                    if (listOrderOneDeliverNo[0].Logisticstype != 1 )
                    {
                        if (i > 0)
                        {
                            // The previous number and the step go to LogisticNoTool, which writes
                            // the next number into nextLogisticNo and reports whether it could
                            // produce one. The chosen rule set is saved per carrier, and
                            // cmbShipTemplate_SelectedIndexChanged reads it back for three
                            // carriers.
                            Enabled = LogisticNoTool.GetLogistNums(shipCompanyName, startLogisticNo, addNum, ref nextLogisticNo, rdoDefault.Checked);
                            ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        }
                        if (Enabled)
                        {
                            // After a success the assigned number becomes the base for the next
                            // batch. After a failure the base stays the same, so the next batch
                            // retries from the last good number.
                            startLogisticNo = nextLogisticNo;
                            foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverNo])
                            {
                                order.Logisticsno = nextLogisticNo;
                                // PrintCount goes up once for each order in each call, in both
                                // branches.
                                order.PrintCount++;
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
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Order codes of the failed batch are collected with full-width commas
                            // and turned into one message at the end.
                            foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverNo])
                            {
                                errors = errors + order.Ordercode + "，";
                            }
                        }
                        i++;
                        // Enabled is reset so that a failure affects only the batch that caused
                        // it.
                        Enabled = true;
                    }
                }
            }
            else
            {
                // Without automatic numbering, orders keep their waybill numbers and only carrier,
                // template, printer and print state are updated.
                foreach (string deliverNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverNo])
                    {
                        order.PrintCount++;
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
                }
            }
            #region   打印时才记录记录运单号使用情况
            if (IsShowPrinter)
            {
                if (bill_logisticsNo == null)
                {
                    bill_logisticsNo = new Bill_logisticsNo();
                }
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)
                {
                    IList<Bill_order> listOrder = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            listOrder.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
                    // After saving with automatic numbering, the cached start number is advanced
                    // one step past the last number used, so the next run continues from there.
                    // For example, if the last batch got N, the cache holds the tool's successor
                    // of N. If the tool fails, N itself is cached.
                    if (AutoCreate)
                    {
                        string nextLogisticNo1 = string.Empty;
                        if (LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, cmbRule.Text, ref nextLogisticNo1, rdoDefault.Checked))
                        {
                            ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                            bill_logisticsNo.Curlogisticsno = nextLogisticNo1;
                        }
                        else
                        {
                            bill_logisticsNo.Curlogisticsno = startLogisticNo;
                        }
                    }
                    else
                    {
                        // Without automatic numbering, or when not saving, the typed start number
                        // is cached unchanged.
                        bill_logisticsNo.Curlogisticsno = startLogisticNoBak;
                    }
                }
                else
                {
                    bill_logisticsNo.Curlogisticsno = startLogisticNoBak;
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                // Unlike SaveLogisticCompanyDzmd, the current template object is not reloaded
                // before the offsets are applied and it is saved.
                if (CurrentShipTemplate != null)
                {
                    int left = DataConvert.ToInt(txtLR.Text);
                    if (left == 0 || cmbLRLocation.Text == "右偏移")
                    {
                        CurrentShipTemplate.LeftOffSet = left;
                    }
                    else
                    {
                        CurrentShipTemplate.LeftOffSet = -left;
                    }
                    int top = DataConvert.ToInt(txtTB.Text);
                    if (top == 0 || cmbTBLocation.Text == "下偏移")
                    {
                        CurrentShipTemplate.TopOffSet = top;
                    }
                    else
                    {
                        CurrentShipTemplate.TopOffSet = -top;
                    }
                    CurrentShipTemplate.Modifytime = DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
                }
            }
            #endregion
            if (errors.Length > 0)
            {
                // Wraps the collected order codes into one message. If no batch failed, errors
                // stays as it came in.
                errors = "订单号:" + errors.TrimEnd(new char[] { ',' }) + "运单号生成失败";
            }
            return dicDeliverPrintNoAndOrders;
        }
        /// <summary>
        /// Flattens a map of printer to batch to orders into one list, stamps each order's modify
        /// time, and writes them all with a single UpdateOrderLogisticNo call. An empty map leads
        /// to a call with an empty list.
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            IList<Bill_order> listOrder = new List<Bill_order>();
            foreach (string printer in dicPrinterAndOrders.Keys)
            {
                Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = dicPrinterAndOrders[printer];
                foreach (string deliverPrintNo in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliverPrintNo])
                    {
                        order.Modifytime = DateTime.Now;
                        listOrder.Add(order);
                    }
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
        }
        /// <summary>
        /// Prepares the control for one of the two modes and restores saved choices. In company
        /// mode it hides printer, offset and number controls and binds carriers. In printer mode it
        /// binds templates and printers, chooses a default template and loads its offsets and
        /// cached start number. Both modes then restore the step, merge flag, page count, print
        /// type, extra template and print tool from user settings.
        /// </summary>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {

            this.IsShowPrinter = IsShowPrinter;
            // Index 0 makes AutoType return 2 and index 1 makes it return 1, so a multi-printer
            // setup defaults to numbering only orders that have no waybill number.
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
                // Moves the number group up 40 pixels to fill the space left by the hidden offset
                // panel. Calling InitalView twice in company mode moves it again.
                grpLogisticNo.Top = grpLogisticNo.Top - 40;
                // Turning chkAuto off runs chkAuto_CheckedChanged, which hides the number
                // controls; the lines that follow hide them as well.
                chkAuto.Checked = false;
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                DataTable dataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                // Binding the carrier table sets CurrentShipTemplate through the selection-change
                // handler. The stored default id is then selected, or the selection is cleared
                // when none is stored (id 0 or below).
                cmbShipTemplate.DataSource = dataSource;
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
                // This runs before any template is bound, which is why chkAuto_CheckedChanged
                // returns early when CurrentShipTemplate is still null.
                chkAuto.Checked = true;
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                // Binding the list selects a template and runs
                // cmbShipTemplate_SelectedIndexChanged, which sets CurrentShipTemplate. The code
                // after this relies on that, since it reads CurrentShipTemplate.Shipcompanyname
                // without a null check.
                cmbShipTemplate.DataSource = listShipTemplate;
                cmbPrinter.Items.Clear();
                IList<string> listPrinter = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                // With multiple printers, only the printers stored in the settings are offered,
                // split on ';' (for example "P1;P2" gives two entries). Otherwise every printer
                // the presenter reports is offered.
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    foreach (string str in _printSet.Logisticsprinters.Split(new char[] { ';' }))
                    {
                        listPrinter.Add(str);
                    }
                }
                else
                {
                    listPrinter = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (string item in listPrinter)
                {
                    this.cmbPrinter.Items.Add(item);
                }
                int defaultShipId = 0;
                string defaultPrinter = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        // The stored printer is selected only if it is still in the list;
                        // otherwise the first entry is chosen.
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && listPrinter.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {
                            cmbPrinter.Text = _printSet.Logisticsprinters;
                        }
                        else
                        {
                            // Selecting index 0 throws when the list is empty, for example when no
                            // printer is found. That is caught and logged, and the combo stays
                            // empty.
                            try
                            {
                                cmbPrinter.SelectedIndex = 0;
                            }
                            catch
                            {
                                Log.WriteLog("请检查打印机是否开启。");
                            }
                        }
                        defaultShipId = _printSet.Defaultlogisticsid;
                    }
                    else
                    {
                        try
                        {
                            cmbPrinter.SelectedIndex = 0;
                        }
                        catch
                        {
                            Log.WriteLog("请检查打印机是否开启。");
                        }
                        // In multi-printer mode the default template comes from the mapping whose
                        // printer equals the selected printer; if several match, the last one
                        // wins.
                        IList<Bill_printerToTemplate> listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (listPrinterToTmp != null && listPrinterToTmp.Count > 0)
                        {
                            foreach (Bill_printerToTemplate pToTmp in listPrinterToTmp)
                            {
                                if (pToTmp.Printers == cmbPrinter.Text)
                                {
                                    defaultShipId = pToTmp.Logisticstmpid;
                                }
                            }
                        }
                    }
                }
                // With no default found, the first template is selected. With a default, its
                // offsets are shown as direction plus magnitude: for example TopOffSet -2 shows
                // 上偏移 and 2, and LeftOffSet 4 shows 右偏移 and 4.
                if (defaultShipId > 0)
                {
                    cmbShipTemplate.SelectedValue = defaultShipId;
                    foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                    {
                        if (shipTemplate.Id != defaultShipId)
                        {
                            break;
                        }
                        if (shipTemplate.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (- shipTemplate.TopOffSet).ToString();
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
                    // The cached start number for the default template is shown. When none is
                    // cached, the text box keeps its value.
                    Bill_logisticsNo logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(defaultShipId, defaultPrinter);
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
            string rule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = rule;
            // The merge flag defaults to true when nothing is stored.
            chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            // The page count is stored per template: the template id is prefixed to the key. An
            // unset or unknown id gives 0. A missing value means two-part. Any stored value other
            // than the three known ones leaves the radio buttons as they are.
            string ticketType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
            if (ticketType == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (ticketType == "thirdPage")//三联
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (ticketType == "secondPage")//二联
            {
                // For one carrier (matched by company name), the page count is also read from an
                // older key that is not prefixed. If that key says three-part, it is copied to the
                // per-template key; otherwise two-part is stored. The old key is then cleared, so
                // later calls see it empty and keep two-part.
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    ticketType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (ticketType == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            value = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            // An unknown stored print type is treated like ByShop, so exactly one of the two radio
            // buttons ends up checked.
            if (value == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByKdn.Checked = false;
            }
            else if (value == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByKdn.Checked = true;
            }
            else
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByKdn.Checked = false;
            }
            // The extra-template combo is enabled only for two carriers, matched by company name.
            // Older values true and false, written by chkNotStandardTemplate, are replaced with
            // "0" before the list is bound, so the combo can select a real entry.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;
                string NotStandardTemplateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                if (NotStandardTemplateValue == "true" || NotStandardTemplateValue == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                    NotStandardTemplateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                }
                List<Renrafen.CommonUtil.Bean> listRes = GetMoreTemp();
                cmbMoreTemp.DataSource = listRes;
                cmbMoreTemp.DisplayMember = "Name";
                cmbMoreTemp.ValueMember = "Value";
                // Selecting a stored value that is not in the list leaves no matching item
                // selected.
                cmbMoreTemp.SelectedValue = NotStandardTemplateValue;
            }
            else
            {
                cmbMoreTemp.Enabled = false;
            }
            // The alternative print type is offered only for two carriers, matched by company
            // name; for the rest the button is hidden but its checked state is kept.
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
            // The handler is detached while binding and restoring so that setup does not write the
            // setting back. When nothing is stored, the component with value sszgtool is selected
            // and saved as the default. The handler is reattached at the end.
            cmbPrintTool.SelectedIndexChanged -= cmbPrintTool_SelectedIndexChanged;
            cmbPrintTool.DataSource = GetPrintTool2();
            cmbPrintTool.DisplayMember = "Name";
            cmbPrintTool.ValueMember = "Value";
            string tbToolValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
            if (string.IsNullOrEmpty(tbToolValue))
            {
                cmbPrintTool.SelectedValue = "sszgtool";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "tbTool", "tbToolValue", "sszgtool");
            }
            else
            {
                cmbPrintTool.SelectedValue = tbToolValue;
            }
            cmbPrintTool.SelectedIndexChanged += cmbPrintTool_SelectedIndexChanged;
        }
        /// <summary>
        /// Returns the two print-component choices, each with a display name and a value. The
        /// stored setting and cmbPrintTool.SelectedValue use the Value strings.
        /// </summary>
        public List<Renrafen.CommonUtil.Bean> GetPrintTool2()
        {
            List<Renrafen.CommonUtil.Bean> listRes = new List<Renrafen.CommonUtil.Bean>();
            Renrafen.CommonUtil.Bean befo = new Renrafen.CommonUtil.Bean();
            befo.Name = "非菜鸟打印组件";
            befo.Value = "pttool";
            listRes.Add(befo);
            Renrafen.CommonUtil.Bean bean = new Renrafen.CommonUtil.Bean();
            bean.Name = "菜鸟打印组件";
            bean.Value = "sszgtool";
            listRes.Add(bean);
            return listRes;
        }
        /// <summary>
        /// Returns the standard entry with value "0" followed by entries from the system setting,
        /// written as Name_Value pairs separated by ';'. For example "A_1;B_2" adds A with 1 and B
        /// with 2. A part without exactly one '_' is skipped, so "A_b_c" adds nothing.
        /// </summary>
        public List<Renrafen.CommonUtil.Bean> GetMoreTemp()
        {
            List<Renrafen.CommonUtil.Bean> listRes = new List<Renrafen.CommonUtil.Bean>();
            Renrafen.CommonUtil.Bean standardTemp = new Renrafen.CommonUtil.Bean();
            standardTemp.Name = "默认模板";
            standardTemp.Value = "0";
            listRes.Add(standardTemp);
            string value = ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "FMtemplate", "");
            if (!string.IsNullOrEmpty(value))
            { 
                string[] temps = value.Split(new char[] { ';' });
                foreach (string te in temps)
                {
                 string[] two = te.Split(new char[] { '_' });
                 if (two.Length == 2)
                 {
                     listRes.Add(new Renrafen.CommonUtil.Bean() { Name = two[0], Value = two[1] });
                 }
                }
            }
            return listRes;
        }
       /// <summary>
       /// Same as the other InitalView, except that the default template or carrier id is passed in
       /// instead of read from settings, and the print type also accepts ByPDD. In printer mode the
       /// passed id is used as is with a single printer. With multiple printers it is used only if
       /// some mapping names the selected printer; otherwise the first template is selected.
       /// </summary>
       public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int logisticShipCompanyId)
        {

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
                // As in the other overload, the group is moved up 40 pixels on each call in
                // company mode.
                grpLogisticNo.Top = grpLogisticNo.Top - 40;
                chkAuto.Checked = false;
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                DataTable dataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                cmbShipTemplate.DataSource = dataSource;
                // Ids of 0 or below clear the selection, leaving CurrentShipTemplate with the
                // values set by the handler during binding.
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
                IList<string> listPrinter = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    foreach (string str in _printSet.Logisticsprinters.Split(new char[] { ';' }))
                    {
                        listPrinter.Add(str);
                    }
                }
                else
                {
                    listPrinter = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (string item in listPrinter)
                {
                    this.cmbPrinter.Items.Add(item);
                }
                int defaultShipId = 0;
                string defaultPrinter = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && listPrinter.IndexOf(_printSet.Logisticsprinters) >= 0)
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
                                Log.WriteLog("请检查打印机是否开启。");
                            }
                        }
                        // The passed id replaces the stored default from the print settings.
                        defaultShipId = logisticShipCompanyId;
                    }
                    else
                    {
                        try
                        {
                            cmbPrinter.SelectedIndex = 0;
                        }
                        catch
                        {
                            Log.WriteLog("请检查打印机是否开启。");
                        }
                        // The mappings only decide whether the passed id is used: a match on the
                        // selected printer sets it, and no match leaves 0.
                        IList<Bill_printerToTemplate> listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (listPrinterToTmp != null && listPrinterToTmp.Count > 0)
                        {
                            foreach (Bill_printerToTemplate pToTmp in listPrinterToTmp)
                            {
                                if (pToTmp.Printers == cmbPrinter.Text)
                                {
                                    defaultShipId = logisticShipCompanyId;
                                }
                            }
                        }
                    }
                }
                if (defaultShipId > 0)
                {
                    cmbShipTemplate.SelectedValue = defaultShipId;
                    foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                    {
                        if (shipTemplate.Id != defaultShipId)
                        {
                            break;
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
                    Bill_logisticsNo logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(defaultShipId, defaultPrinter);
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
            // From here on, the steps restore the same saved choices as the other overload.
            string rule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = rule;
            chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            string ticketType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
            if (ticketType == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (ticketType == "thirdPage")//三联
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (ticketType == "secondPage")//二联
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    ticketType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (ticketType == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            value = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            if (value == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByKdn.Checked = false;
            }
            else if (value == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByKdn.Checked = true;
            }
            else if (value == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByKdn.Checked = false;
            }
            else
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByKdn.Checked = false;
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;
                string NotStandardTemplateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                if (NotStandardTemplateValue == "true" || NotStandardTemplateValue == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                    NotStandardTemplateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                }
                List<Renrafen.CommonUtil.Bean> listRes = GetMoreTemp();
                cmbMoreTemp.DataSource = listRes;
                cmbMoreTemp.DisplayMember = "Name";
                cmbMoreTemp.ValueMember = "Value";
                cmbMoreTemp.SelectedValue = NotStandardTemplateValue;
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
            
            // The handler is detached while binding, so restoring the stored tool does not write
            // the setting again.
            cmbPrintTool.SelectedIndexChanged -= cmbPrintTool_SelectedIndexChanged;
            cmbPrintTool.DataSource = GetPrintTool2();
            cmbPrintTool.DisplayMember = "Name";
            cmbPrintTool.ValueMember = "Value";
            string tbToolValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
            if (string.IsNullOrEmpty(tbToolValue))
            {
                cmbPrintTool.SelectedValue = "sszgtool";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "tbTool", "tbToolValue", "sszgtool");
            }
            else
            {
                cmbPrintTool.SelectedValue = tbToolValue;
            }
            cmbPrintTool.SelectedIndexChanged += cmbPrintTool_SelectedIndexChanged;
        }
        /// <summary>
        /// Loads the printer-to-template mappings once, then for the first mapping that names the
        /// chosen printer selects its template by display text, which runs the template handler,
        /// and shows that template's cached start number. If no mapping matches, nothing changes.
        /// </summary>
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {

            string printer = cmbPrinter.Text;
            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
            }
            if (listPrinterToTmp.Count == 0)
            {
                return;
            }
            foreach (Bill_printerToTemplate item in listPrinterToTmp)
            {
                if (item.Printers == printer)
                {
                    cmbShipTemplate.Text = item.Logisticstmpname;
                    CreateLogisticNo();
                    return;
                }
            }
        }

        /// <summary>
        /// Keeps CurrentShipTemplate and the dependent controls in line with the selected template
        /// or carrier. In printer mode the template is looked up in listShipTemplate and its
        /// offsets are shown. In company mode only the company name and id of the existing object
        /// are replaced. It then sets the number-rule options, switches between e-waybill and
        /// ordinary controls, and restores per-template page count, extra template and print type.
        /// </summary>
        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {


            int defaultShipId = 0;
            string defaultPrinter = cmbRule.Text;
            if (IsShowPrinter)
            {
                // If the selected id is not in listShipTemplate, CurrentShipTemplate keeps the
                // previous template while the combo shows the new one.
                defaultShipId = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                {
                    if (shipTemplate.Id == defaultShipId)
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
                // In company mode a blank template object is created on first use and then updated
                // in place, so fields other than the company name and id keep their earlier
                // values.
                if (CurrentShipTemplate == null)
                {
                    CurrentShipTemplate = new Sys_shipTemplate();
                }
                CurrentShipTemplate.Shipcompanyname = cmbShipTemplate.Text;
                CurrentShipTemplate.Shipcompanyid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            }
            
            // With automatic numbering, the rule choice depends on the carrier. Three carrier
            // groups offer sequential versus special rules, with the saved choice for that carrier
            // as default (true selects special rules). One named service within the first group,
            // and every other carrier, always use sequential numbering with the choice hidden.
            if (chkAuto.Checked)
            {
                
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
                        bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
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
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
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
            // Templates whose name contains 电子面单 take their numbers elsewhere: the number group is
            // disabled, chkAuto is cleared, and the management buttons are disabled. Account-based
            // ones show an account list and another kind shows a shop list. Other templates that
            // reach this branch also lose automatic numbering.
            if (cmbShipTemplate.Text.Contains("电子面单"))
            {
                if (cmbShipTemplate.Text.Contains("网点账号") || cmbShipTemplate.Text.Contains("海外G"))
                {
                    btnCanDzmdManage.Visible = false;
                    cmbJDShop.Visible = false;
                    cmbDzmdID.Visible = true;
                    List<Info> listRes = new List<Info>();
                    // The account list is chosen from the template name. The more specific
                    // overseas name is tested before the general one because it contains it.
                    if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
                    {
                        listRes = GetDzmdIdList("ytgAccount");

                    }
                    else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                    {
                        listRes = GetDzmdIdList("ytAccount");

                    }
                    else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                    {
                        listRes = GetDzmdIdList("ztAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                    {
                        listRes = GetDzmdIdList("stAccount");

                    }
                    else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                    {
                        listRes = GetDzmdIdList("ydAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("万象") >= 0)
                    {
                        listRes = GetDzmdIdList("wxAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                    {
                        listRes = GetDzmdIdList("anAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                    {
                        listRes = GetDzmdIdList("gylAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                    {
                        listRes = GetDzmdIdList("bsAccount");
                    }
                    if (listRes.Count > 0)
                    {
                        // The handler is detached while binding so that binding does not overwrite
                        // the saved account before it is restored.
                        cmbDzmdID.SelectedIndexChanged -= cmbDzmdID_SelectedIndexChanged;
                        cmbDzmdID.DataSource = listRes;
                        cmbDzmdID.DisplayMember = "Name";
                        cmbDzmdID.ValueMember = "Id";
                        cmbDzmdID.SelectedIndexChanged += cmbDzmdID_SelectedIndexChanged;
                        if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
                        {
                            // The saved account number is the slot id of an entry in the list.
                            // Example: a saved "3" selects the entry whose id is "3"; a missing
                            // value or one not in the list selects index 0.
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            // The handler is called directly so that the setting always holds the
                            // id now selected. When the saved id was missing or unknown, this
                            // writes the first entry's id, for example "1".
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("万象") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "wxAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                        {
                            int result = Math.Max(0, listRes.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "")));
                            if (listRes.Count > result)
                            {
                                cmbDzmdID.SelectedIndex = result;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                    }
                    else
                    {
                        // With no configured accounts the list is cleared, so
                        // cmbDzmdID.SelectedValue becomes null.
                        cmbDzmdID.DataSource = null;
                        cmbDzmdID.DisplayMember = "Name";
                        cmbDzmdID.ValueMember = "Id";
                    }
                    btnCanDzmdManage.Enabled = false;
                    btnShipTemplate.Enabled = false;
                    btnSetShipTemplate.Enabled = false;
                    btnSendGoodsAddressManage.Enabled = false;
                    grpLogisticNo.Enabled = false;
                    chkAuto.Checked = false;
                }
                else if (cmbShipTemplate.Text.Contains("京东快递"))
                {
                    // The shop list starts with a blank entry whose value is "-1", followed by the
                    // shops of one system type. A saved shop id is selected when present; the
                    // handler is attached only afterwards, so restoring does not write the setting
                    // again.
                    int[] types = new int[] { (int)SysTypeE.企业平台 };
                    IList<Sys_shop> listShops = ToolServer.ShopData.GetShopsBySys(types);
                    IList<Bean> listBean = new List<Bean>();
                    Bean befo = new Bean();
                    befo.Name = "";
                    befo.Value = "-1";
                    listBean.Add(befo);
                    if (listShops != null && listShops.Count > 0)
                    {
                        foreach (Sys_shop shop in listShops)
                        {
                            Bean bean = new Bean();
                            bean.Name = shop.Name;
                            bean.Value = shop.Id.ToString();
                            listBean.Add(bean);
                        }
                    }
                    cmbJDShop.SelectedIndexChanged -= cmbJDShop_SelectedIndexChanged;
                    cmbJDShop.DataSource = listBean;
                    cmbJDShop.DisplayMember = "Name";
                    cmbJDShop.ValueMember = "Value";
                    string shopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", "");
                    if (!string.IsNullOrEmpty(shopId))
                    {
                        cmbJDShop.SelectedValue = shopId;
                    }
                    cmbJDShop.SelectedIndexChanged += cmbJDShop_SelectedIndexChanged;
                    cmbDzmdID.Visible = false;
                    cmbJDShop.Visible = true;
                    btnCanDzmdManage.Visible = false;
                    btnCanDzmdManage.Enabled = false;
                    btnShipTemplate.Enabled = false;
                    btnSetShipTemplate.Enabled = false;
                    btnSendGoodsAddressManage.Enabled = false;
                    grpLogisticNo.Enabled = false;
                    chkAuto.Checked = false;
                }
                else
                {
                    btnCanDzmdManage.Visible = true;
                    cmbDzmdID.Visible = false;
                    cmbJDShop.Visible = false;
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
                // Ordinary templates turn the number group back on and check chkAuto, which shows
                // the number controls. When isCheckAuto(false) was called, chkAuto is unchecked
                // right away. In printer mode the cached start number and step for this template
                // and printer are then loaded.
                btnCanDzmdManage.Visible = true;
                cmbDzmdID.Visible = false;
                cmbJDShop.Visible = false;
                btnShipTemplate.Enabled = true;
                btnSetShipTemplate.Enabled = true;
                btnCanDzmdManage.Enabled = false;
                btnSendGoodsAddressManage.Enabled = false;
                grpLogisticNo.Enabled = true;
                chkAuto.Checked = true;
                if (!isAuto)
                {
                    chkAuto.Checked = false;
                }
                if (IsShowPrinter)
                {
                    CreateLogisticNo();
                }
            }
            // This block and the two after it repeat the per-template restoring done by
            // InitalView. It runs on every template change because those settings are stored per
            // template id.
            string ticketType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
            if (ticketType == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (ticketType == "thirdPage")//三联
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (ticketType == "secondPage")//二联
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    ticketType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (ticketType == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;
                string NotStandardTemplateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                if (NotStandardTemplateValue == "true" || NotStandardTemplateValue == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                    NotStandardTemplateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "0");
                }
                List<Renrafen.CommonUtil.Bean> listRes = GetMoreTemp();
                cmbMoreTemp.DataSource = listRes;
                cmbMoreTemp.DisplayMember = "Name";
                cmbMoreTemp.ValueMember = "Value";
                cmbMoreTemp.SelectedValue = NotStandardTemplateValue;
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
        }
        /// <summary>
        /// Reads up to 50 account slots for one account prefix. Slot n uses the name key
        /// prefix+"Name"+nn and the account key prefix+nn, with nn two digits from 01 to 50. Slot 1
        /// reads its account from the bare prefix instead. An entry shows "name(account)" when a
        /// name is stored and the account alone otherwise. Slots with neither are skipped. For
        /// example, slot 2 of ztAccount reads ztAccountName02 and ztAccount02 and gets Id "2".
        /// </summary>
        private List<Info> GetDzmdIdList(string shipName)
        {
            List<Info> listRes = new List<Info>();
            for (int i = 0; i < 50; i++)
            {
                string dzmdName = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "Name" + (i + 1).ToString().PadLeft(2, '0'), "");
                if (i == 0)
                {
                    // When slot 1 has a name but no account, it still shows up as "name()"; the
                    // same holds for the later slots.
                    if (string.IsNullOrEmpty(dzmdName))
                    {
                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")))
                        {
                            listRes.Add(new Info() { Id = "1", Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") });
                        }
                    }
                    else
                    {
                        listRes.Add(new Info() { Id = "1", Name = dzmdName + "(" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") + ")" });
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(dzmdName))
                    {
                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")))
                        {
                            listRes.Add(new Info() { Id = DataConvert.ToString(i + 1), Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") });
                        }
                    }
                    else
                    {
                        listRes.Add(new Info() { Id = DataConvert.ToString(i + 1), Name = dzmdName + "(" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") + ")" });
                    }
                }
            }
            return listRes;
        }
        /// <summary>
        /// 显示当前快递单模板的缓存的起始运单号
        /// </summary>
        private void CreateLogisticNo()
        {
            // The cache is keyed by template id and printer name. Without a cached entry the start
            // number is cleared and the step resets to "1". Otherwise both come from the cache, so
            // the step shown follows the template rather than the global setting.
            Bill_logisticsNo logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(DataConvert.ToInt(cmbShipTemplate.SelectedValue), cmbPrinter.Text);
            if (logisticsNo == null)
            {
                txtLogisticNo.Text = "";
                cmbRule.Text = "1";
            }
            else
            {
                cmbRule.Text = logisticsNo.Autoadd.ToString();
                txtLogisticNo.Text = logisticsNo.Curlogisticsno;
            }
        }

        private void btnShipTemplate_Click(object sender, EventArgs e)
        {
            // Opens the template selection dialog with all templates. Only an OK result rebinds
            // the combo, which reselects an item and runs the template handler.
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = PrintSetPresenter;
            IList<Sys_shipTemplate> listAllShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate();
            view.InitalView(listAllShipTemplate);
            if (view.ShowDialog() == DialogResult.OK)
            {
                // Company mode rebinds the carrier table using lowercase column names; InitalView
                // uses Shipcompanyname and Shipcompanyid for the same binding.
                if (!IsShowPrinter)
                {
                    DataTable dataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = dataSource;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    // The bound list is refreshed first so that the template handler finds newly
                    // added templates by Id.
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }
            }
        }

        /// <summary>
        /// Shows or hides the whole start-number area. When it is shown for a known template, the
        /// rule radio buttons are set per carrier in the same way as in
        /// cmbShipTemplate_SelectedIndexChanged.
        /// </summary>
        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAuto.Checked)
            {
                lblLogisticNo.Visible = true;
                lblPic.Visible = true;
                txtLogisticNo.Visible = true;
                lblAdd.Visible = true;
                cmbRule.Visible = true;
                cmbAutoType.Visible = true;
                // InitalView can toggle chkAuto before any template is bound, so there may be no
                // template yet; only the basic controls are shown in that case.
                if (CurrentShipTemplate == null)
                {
                    return;
                }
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
                        bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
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
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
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
                // Hiding also covers cmbAutoType, which is not hidden when InitalView switches to
                // company mode.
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
            // The manager is told whether the selected print component is the one stored as
            // pttool; any other value, including none, counts as printing.
            bool isPrint = true;
            string tbToolValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
            if (!string.IsNullOrEmpty(tbToolValue) && tbToolValue == "pttool")
            {
                isPrint = false;
            }
            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(cmbShipTemplate.Text, isPrint);
            // Reloads the current template after the manager closes, since it may have been edited
            // or deleted. CurrentShipTemplate must be set before the click, because its Id is read
            // first.
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate != null)
            {
                int shipId = CurrentShipTemplate.Id;
                if (!IsShowPrinter)
                {
                    DataTable dataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = dataSource;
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
                // Rebinding moves the selection, so the template is selected again by its Id. If
                // it was deleted, value 0 is selected, which normally matches nothing.
                cmbShipTemplate.SelectedValue = shipId;
            }
            else
            {
                if (!IsShowPrinter)
                {
                    DataTable dataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = dataSource;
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
                cmbShipTemplate.SelectedValue = 0;
            }
        }

        private void btnCanDzmdManage_Click(object sender, EventArgs e)
        {
            // Opens the presenter's e-waybill count management for the selected template or
            // carrier id. Convert.ToInt32 throws if nothing convertible is selected.
            ShipTmpAndLogisticNoPresenter.CanDzmdManage(Convert.ToInt32(cmbShipTemplate.SelectedValue));
        }

        private void btnSendGoodsAddressManage_Click(object sender, EventArgs e)
        {
            ShipTmpAndLogisticNoPresenter.SendGoodsAddressManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue));
        }

        /// <summary>
        /// Sets the flag read by cmbShipTemplate_SelectedIndexChanged. It takes effect on the next
        /// template change; it does not change chkAuto itself.
        /// </summary>
        public void isCheckAuto(bool check)
        {
            isAuto = check;
        }

        /// <summary>
        /// Saves the selected account slot id as the default for the account group that matches the
        /// template name, tested in the same order as in cmbShipTemplate_SelectedIndexChanged. The
        /// overseas name is tested first because it contains the general one. A template matching
        /// none saves nothing.
        /// </summary>
        private void cmbDzmdID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("万象") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "wxAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
            else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", (DataConvert.ToString(cmbDzmdID.SelectedValue)));
            }
        }

        private void btnSetContent_Click(object sender, EventArgs e)
        {
            // Reloads the template by Id so that the content editor gets the stored version. The
            // e-waybill flag is set from the template name just before it is passed on.
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate.ShipTemplateName.Contains("电子面单"))
            {
                CurrentShipTemplate.IsDzmd = true;
            }
            else
            {
                CurrentShipTemplate.IsDzmd = false;
            }
            // Uses the same print-component test as btnSetShipTemplate_Click.
            bool isPrint = true;
            string tbToolValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
            if (!string.IsNullOrEmpty(tbToolValue) && tbToolValue == "pttool")
            {
                isPrint = false;
            }
            ShipTmpAndLogisticNoPresenter.ShowSetContent(CurrentShipTemplate,isPrint);
        }

        /// <summary>
        /// Each page-count button saves its choice for the selected template id, which InitalView
        /// and the template handler read back.
        /// </summary>
        private void rdbTwo_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = false;
            rdbTwo.Checked = true;
            rdbThree.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
        }

        private void rdbThree_Click(object sender, EventArgs e)
        {
            // Three-part printing is refused for templates whose name contains one carrier's name:
            // the choice goes back to two-part, two-part is saved, and a message is shown.
            if (cmbShipTemplate.Text.Contains("顺丰"))
            {
                rdbFirst.Checked = false;
                rdbTwo.Checked = true;
                rdbThree.Checked = false;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "secondPage");
                MessageBox.Show("目前不支持顺丰速运的三联打印！");
            }
            else
            {
                rdbFirst.Checked = false;
                rdbTwo.Checked = false;
                rdbThree.Checked = true;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "thirdPage");
            }
        }

        private void cmbJDShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the selected shop id; the blank first entry saves "-1". The handler is
            // attached only after binding, so SelectedValue is set when it runs.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", cmbJDShop.SelectedValue.ToString());
        }

        /// <summary>
        /// The two print-type buttons share one setting. Each click clears the other button and
        /// stores its own value.
        /// </summary>
        private void rdbPrintByShop_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = true;
            rdbPrintByKdn.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
        }
        private void rdbPrintByKdn_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByKdn.Checked = true;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByKdn");
        }

        /// <summary>
        /// Stores true or false for the template. Both InitalView overloads and the template
        /// handler reset those two values to "0", because the combo uses list values instead.
        /// </summary>
        private void chkNotStandardTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNotStandardTemplate.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", "false");
            }
        }

        /// <summary>
        /// Saves the chosen extra template for the selected template id. A null value, as can
        /// happen while the list is being bound, is ignored.
        /// </summary>
        private void cmbMoreTemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMoreTemp.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "NotStandardTemplateValue", cmbMoreTemp.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Saves the chosen print component. btnSetShipTemplate_Click and btnSetContent_Click read
        /// it back, and InitalView restores it. The handler is detached while InitalView binds the
        /// combo.
        /// </summary>
        private void cmbPrintTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPrintTool.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "tbTool", "tbToolValue", cmbPrintTool.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Saves one-part printing for the selected template id.
        /// </summary>
        private void rdbFirst_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = true;
            rdbTwo.Checked = false;
            rdbThree.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(cmbShipTemplate.SelectedValue).ToString() + "CaiNiaoPrintPageValue", "firstPage");
        }
    }
}
