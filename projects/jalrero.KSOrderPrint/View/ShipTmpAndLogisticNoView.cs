/*
 * Provides a WinForms control for choosing a printer, a ship template (or, in order-list mode,
 * only a carrier), print offsets and waybill-number options, and for applying those choices to
 * batches of orders. InitalView has to run first, after the presenters are assigned. It sets the
 * IsShowPrinter mode flag, binds the combo boxes, loads _printSet and leaves CurrentShipTemplate
 * set, and the rest of the code depends on all of these. AutoSaveLogisticCompany and
 * AutoCreateLogisticNo group the orders by delivery print number, then stamp carrier, template and
 * printer fields and waybill numbers on them. They persist the result through the presenter and
 * return the groups. Event handlers keep the dependent controls in step with the selected template
 * and write most choices to user config at once, which InitalView reads back on the next start.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    /// Works in two modes chosen by IsShowPrinter: the shipping screen with a printer and full
    /// templates, and the order-list screen with a carrier only. Most public and private methods
    /// branch on that flag.
    /// </summary>
    public class ShipTmpAndLogisticNoView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Maps a group key to the orders that share it. Both batch methods clear it at the start
        /// and then replace it with the dictionaries returned by the helpers, so it only holds the
        /// last batch's result.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();
        /// <summary>
        /// Templates bound to cmbShipTemplate in printer mode. cmbShipTemplate_SelectedIndexChanged
        /// finds CurrentShipTemplate in this list by Id, so it has to be reassigned whenever the
        /// combo is rebound to a fresh template list.
        /// </summary>
        private IList<Sys_shipTemplate> listShipTemplate = new List<Sys_shipTemplate>();
        /// <summary>
        /// Set only by InitalView. True means printer/template mode and false means carrier-only
        /// list mode. It decides which fields are stamped and whether printer settings, offsets and
        /// waybill records are saved.
        /// </summary>
        private bool IsShowPrinter;
        /// <summary>
        /// Print settings loaded by InitalView in printer mode only. While it is null, the batch
        /// methods skip updating the printer list and the default template id.
        /// </summary>
        private Bill_printSet _printSet;
        /// <summary>
        /// 物流号记录
        /// </summary>
        private Bill_logisticsNo bill_logisticsNo;

        /// <summary>
        /// Loaded from the presenter on the first printer change and then kept for the life of the
        /// control. Printer-to-template records added later are not seen here.
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;

        /// <summary>
        /// Passed to SelectShipTemplateView when the template selection dialog opens.
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter;
        /// <summary>
        /// Used for all data access and config reads. It must be assigned before InitalView or any
        /// handler runs, because none of them check it for null.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;

        /// <summary>
        /// The printer name as shown in the combo. It is empty when nothing is selected, and that
        /// empty value is then written to each order's Logisticsprinter.
        /// </summary>
        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        /// <summary>
        /// In printer mode this is an entry of listShipTemplate, or a copy reloaded from the
        /// presenter. In list mode it is a bare Sys_shipTemplate with only Shipcompanyname and
        /// Shipcompanyid filled from the carrier combo. Most members dereference it directly, so it
        /// must be set before they run.
        /// </summary>
        public Sys_shipTemplate CurrentShipTemplate { get; set; }

        /// <summary>
        /// Maps the combo text to a number. The first item, "generate a waybill number when none
        /// exists", gives 2, and any other text, including an empty one, gives 1. InitalView
        /// selects that first item when the multi-printer flag is set.
        /// </summary>
        public int AutoType
        {
            get
            {
                // This compares against the exact text of the first item added in
                // InitializeComponent, so changing that item's text changes the result to 1.
                if (cmbAutoType.Text == "没有运单号时，自动生成运单号")
                {
                    return 2;
                }
                return 1;
            }
        }

        /// <summary>
        /// Mirrors chkAuto. The grouping helpers read it to clear waybill numbers, and
        /// CreateNewLogisticNo reads it to decide whether numbers are generated or kept.
        /// </summary>
        public bool AutoCreate
        {
            get { return chkAuto.Checked; }
        }

        /// <summary>
        /// Mirrors chkUnite. The caller passes it as isUnite to the batch methods, which then merge
        /// orders into shared delivery print numbers.
        /// </summary>
        public bool UniteLogisticNo
        {
            get { return chkUnite.Checked; }
        }

        public ShipTmpAndLogisticNoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stamps the selected carrier, and in printer mode the template and printer, onto the
        /// orders without generating waybill numbers. It returns the orders grouped by delivery
        /// print number, or by order code in list mode. errors is always returned empty. In printer
        /// mode it also records the chosen printer and template in _printSet.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // errors is cleared here and nothing in this method adds to it. It stays an out
            // parameter so both batch methods share the same signature.
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            string printer = cmbPrinter.Text;
            string addNum = cmbRule.Text;
            if (IsShowPrinter)
            {
                // Indexes the orders by Id. Dictionary.Add throws ArgumentException when two
                // orders share an Id, so listOrder must hold distinct ids.
                Dictionary<int, Bill_order> dicOrders = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    dicOrders.Add(order.Id, order);
                }
                // In united mode, new orders that the presenter considers mergeable share one
                // delivery print number. In separate mode, every new order gets its own number.
                // Both helpers write the number onto the Bill_order objects they receive.
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                // Copies each grouped order's delivery print number onto the order with the same
                // Id in dicOrders, so the regrouping below sees every number assigned by the
                // helper.
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        if (dicOrders.ContainsKey(order.Id))
                        {
                            dicOrders[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                foreach (Bill_order order in listOrder)
                {
                    if (dicOrders.ContainsKey(order.Id))
                    {
                        dicOrders[order.Id].Logisticsno = order.Logisticsno;
                    }
                }
                // Rebuilds the groups from dicOrders, keyed by each order's stored
                // Deliveryprintno. The keys therefore match the zero-padded numbers, for example
                // "000000124", whatever key form the helper used.
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int id in dicOrders.Keys)
                {
                    Bill_order order = dicOrders[id];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // Needs CurrentShipTemplate to be non-null, because its carrier name is read here
                // before the helper stamps each order.
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, addNum, printer);
                // Only with a loaded print set. In multi-printer mode the combo text is appended
                // to the ';'-separated list unless the list already contains it as a substring;
                // for example "A;B" plus "C" gives "A;B;C". In single mode the list is replaced by
                // the one name. The selected template id is saved as the default either way.
                if (_printSet != null)
                {
                    if (_printSet.Usemultiprinter)
                    {
                        // String.Contains does a substring test, so a printer whose name is part
                        // of a name already in the list counts as present and is not appended.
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
                    // InitalView reads Defaultlogisticsid back in single-printer mode to reselect
                    // this template next time.
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else
            {
                // List mode keys each order by its own order code. Two orders with the same code
                // overwrite each other, and only the last one reaches the returned dictionary.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, addNum, printer);
                // Stores the chosen carrier id. The three-argument InitalView reads it back to
                // preselect the carrier. A carrier must be selected here, because
                // SelectedValue.ToString() throws on null.
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", cmbShipTemplate.SelectedValue.ToString());
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Same flow as AutoSaveLogisticCompany, except that CreateNewLogisticNo also assigns
        /// waybill numbers starting from txtLogisticNo. It returns null with a message for an empty
        /// batch, and it reports in errors the order codes whose number could not be generated. It
        /// also saves the step rule.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            // This is the only path that returns null, so callers must check for null before they
            // use the result.
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            // The trimmed start number is used as the first group's waybill number when automatic
            // creation is on. Check() validates it against the carrier rules beforehand.
            string startLogisticNo = txtLogisticNo.Text.Trim();
            string printer = cmbPrinter.Text;
            string addNum = cmbRule.Text;
            if (IsShowPrinter)
            {
                Dictionary<int, Bill_order> dicOrders = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    dicOrders.Add(order.Id, order);
                }
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        if (dicOrders.ContainsKey(order.Id))
                        {
                            dicOrders[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int id in dicOrders.Keys)
                {
                    Bill_order order = dicOrders[id];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // errors is passed by ref so CreateNewLogisticNo can append failed order codes and
                // wrap them into one message.
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, startLogisticNo, addNum, printer, ref errors);
                if (_printSet != null)
                {
                    // As in AutoSaveLogisticCompany, multi-printer mode keeps the printer list.
                    if (!_printSet.Usemultiprinter)
                    {
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    }
                    // Unlike AutoSaveLogisticCompany, this path never appends the current printer
                    // in multi-printer mode. The list keeps only the names it already had.
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, startLogisticNo, addNum, printer, ref errors);
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", cmbShipTemplate.SelectedValue.ToString());
            }
            // Saves the step rule under the key "AddRude". InitalView reads the same key back, so
            // both places must keep that spelling.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", cmbRule.Text);
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Gives each order in the batch a delivery print number. Orders already printed, meaning a
        /// non-empty number and Isdeliveryprinted == 1, keep their number and are grouped by it.
        /// All other orders get consecutive new numbers from the DeliverPrintNo counter in user
        /// config, one group per order. For example, with a counter of "000000123" and two new
        /// orders, they get "000000124" and "000000125", and "000000125" is saved.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> newOrders = new List<Bill_order>();
            foreach (Bill_order order in listOrder)
            {
                // With automatic creation on, every order's waybill number is cleared, so
                // CreateNewLogisticNo assigns a fresh one, even to orders whose delivery print
                // number is kept.
                if (AutoCreate)
                {
                    order.Logisticsno = string.Empty;
                }
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (result.ContainsKey(order.Deliveryprintno))
                    {
                        result[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        result[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    // Clears the number of an unprinted order so it is renumbered below and not
                    // grouped under a number it had from before.
                    order.Deliveryprintno = string.Empty;
                    newOrders.Add(order);
                }
            }
            // The counter is read once per batch, so numbers inside one batch are consecutive.
            // With no stored value it starts from the default "000000000", which is 0.
            long deliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (Bill_order order in newOrders)
            {
                deliverPrintNo++;
                // The {0:d9} format pads to at least nine digits, so 124 becomes "000000124".
                // Values with more than nine digits are written in full.
                order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                // The key is the unpadded value, for example "124", while the order holds
                // "000000124". The public callers regroup by the order's own field afterwards.
                result[deliverPrintNo.ToString()] = new List<Bill_order>() { order };
            }
            string lastNo = string.Format("{0:d9}", deliverPrintNo);
            // Saved even when no order needed a new number. In that case the value written back is
            // the same one that was read.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastNo);
            return result;
        }

        /// <summary>
        /// Like SeperateOrderLogisticNo, but orders needing a new number are first merged by the
        /// presenter's UniteOrder, and each merged group shares one new number. For example, with a
        /// counter of 50 and two groups of three orders and one order, the three orders get
        /// "000000051" and the single order gets "000000052".
        /// </summary>
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> newOrders = new List<Bill_order>();
            // With automatic creation on, only printed orders keep their number, and every waybill
            // number is cleared. With it off, any order with a non-empty number keeps it whatever
            // its printed flag, and waybill numbers are left alone.
            if (AutoCreate)
            {
                foreach (Bill_order order in listOrder)
                {
                    order.Logisticsno = string.Empty;
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (result.ContainsKey(order.Deliveryprintno))
                        {
                            result[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            result[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        // Clears the old number so the order is merged and renumbered with the
                        // others that need a new one.
                        order.Deliveryprintno = string.Empty;
                        newOrders.Add(order);
                    }
                }
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (result.ContainsKey(order.Deliveryprintno))
                        {
                            result[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            result[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        newOrders.Add(order);
                    }
                }
            }
            // The merge rule lives entirely in the presenter, and this method only numbers the
            // groups it gets back. An empty newOrders list yields no new numbers.
            Dictionary<string, List<Bill_order>> unitedOrders = ShipTmpAndLogisticNoPresenter.UniteOrder(newOrders);
            long deliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (string key in unitedOrders.Keys)
            {
                deliverPrintNo++;
                IList<Bill_order> orders = unitedOrders[key];
                foreach (Bill_order order in orders)
                {
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                }
                // The list is stored in the result as the same object that the presenter returned.
                result[deliverPrintNo.ToString()] = orders;
            }
            string lastNo = string.Format("{0:d9}", deliverPrintNo);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastNo);
            return result;
        }

        /// <summary>
        /// Stamps the current carrier onto every order, and in printer mode also the template,
        /// printer and print state. It keeps the previous carrier and template in PPCod first. In
        /// printer mode it then saves the orders, the waybill-number record and the template
        /// offsets. Unlike CreateNewLogisticNo, it never changes Logisticsno or PrintCount.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string addNum, string printer)
        {
            foreach (string key in dicDeliverPrintNoAndOrders.Keys)
            {
                foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                {
                    // Keeps the old values as "company;companyId;templateName;templateId", for
                    // example "X;5;T;9". A second run overwrites this backup with the values the
                    // first run wrote.
                    order.PPCod = order.Logisticscompany + ";" + order.Logisticscompanyid.ToString() + ";" + order.Logisticsprinttmpname + ";" + order.Logisticsprinttmpid.ToString();
                    order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                    order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                    if (IsShowPrinter)
                    {
                        order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                        order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                        order.Logisticsprinter = Printer;
                        if (needSaveLogisticNo)
                        {
                            // Orders using a template whose name contains the electronic waybill
                            // marker ("电子面单") are not flagged as printed here. They still get a
                            // print time.
                            if (!order.Logisticsprinttmpname.Contains("电子面单"))
                            {
                                order.Islogisticsprinted = 1;
                            }
                            order.Logisticsprinttime = DateTime.Now;
                        }
                    }
                }
            }
            // The record is created once and reused. Its Curlogisticsno is not changed here, so
            // the stored next waybill number stays as it was.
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
                // The step comes from the cmbRule text "1" to "9". CreateLogisticNo puts it back
                // into the combo the next time this template is selected.
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                // The orders are written in one call, and only when the caller asks for the
                // waybill data to be saved.
                if (needSaveLogisticNo)
                {
                    IList<Bill_order> orders = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            orders.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                if (CurrentShipTemplate != null)
                {
                    // Reloads the template by Id, so the offsets below are applied to the stored
                    // copy and not to the in-memory one. The reloaded object then becomes
                    // CurrentShipTemplate.
                    CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
                    int left = DataConvert.ToInt(txtLR.Text);
                    // Offsets are stored signed. "右偏移" (right) or a zero value keeps the number
                    // positive, and any other combo text makes it negative. For example, "3" with
                    // "左偏移" (left) is stored as -3.
                    if (left == 0 || cmbLRLocation.Text == "右偏移")
                    {
                        CurrentShipTemplate.LeftOffSet = left;
                    }
                    else
                    {
                        CurrentShipTemplate.LeftOffSet = -left;
                    }
                    int top = DataConvert.ToInt(txtTB.Text);
                    // The vertical offset follows the same rule. "下偏移" (down) stays positive and
                    // anything else is negated. For example, "2" with "上偏移" (up) is stored as -2.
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
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Assigns waybill numbers to the groups when automatic creation is on, and otherwise only
        /// stamps fields and keeps the existing numbers. Groups are handled in dictionary order.
        /// The first handled group gets the typed start number, and each later group gets the
        /// number LogisticNoTool.GetLogistNums derives from the last successful one. For example,
        /// groups G1, G2 and G3 get S, then next(S), then next(next(S)). In printer mode it also
        /// saves the orders, the next number to offer and the template offsets.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string startLogisticNo, string addNum, string printer, ref string errors)
        {
            string firstLogisticNo = startLogisticNo;
            string curLogisticNo = startLogisticNo;
            int index = 0;
            bool success = true;
            if (AutoCreate)
            {
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> orders = dicDeliverPrintNoAndOrders[key];
                    // A group is skipped, and keeps whatever waybill number it has, when its first
                    // order's Logisticstype is 1. The group must hold at least one order.
                    if (orders[0].Logisticstype == 1)
                    {
                        continue;
                    }
                    // The first handled group uses the start number as typed, and only later
                    // groups call GetLogistNums. It receives the step from cmbRule and the
                    // rdoDefault choice.
                    if (index > 0)
                    {
                        success = Common.LogisticNoTool.GetLogistNums(shipCompanyName, startLogisticNo, addNum, ref curLogisticNo, rdoDefault.Checked);
                        // Stores the rdoDefault choice under the carrier name, in the "company"
                        // config section.
                        ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                    }
                    if (success)
                    {
                        // startLogisticNo, the base for the next derivation, only moves forward on
                        // success. After a failed group, the next group is derived again from the
                        // last number that worked.
                        startLogisticNo = curLogisticNo;
                        foreach (Bill_order order in orders)
                        {
                            order.Logisticsno = curLogisticNo;
                            // PrintCount goes up once per stamping run, in both branches of this
                            // method.
                            order.PrintCount = order.PrintCount + 1;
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
                        foreach (Bill_order order in orders)
                        {
                            // Failed order codes are collected with a full-width comma after each.
                            // They are wrapped into one message at the end of the method.
                            errors = errors + order.Ordercode + "，";
                        }
                    }
                    index++;
                    // Resets the flag so the first group, which skips the derivation, and each
                    // group after it start from success.
                    success = true;
                }
            }
            else
            {
                // Without automatic creation, Logisticsno is not touched. Only the print count and
                // the carrier, template and printer fields change.
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        order.PrintCount = order.PrintCount + 1;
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
                    IList<Bill_order> orders = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            orders.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
                    // Stores the number after the last one used, so CreateLogisticNo and
                    // InitalView offer it as the next start number. If it cannot be derived, the
                    // last used number is stored. Without automatic creation, or when nothing is
                    // saved, the typed start number is stored unchanged.
                    if (AutoCreate)
                    {
                        string nextLogisticNo = string.Empty;
                        bool hasNext = Common.LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, cmbRule.Text, ref nextLogisticNo, rdoDefault.Checked);
                        ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        if (hasNext)
                        {
                            bill_logisticsNo.Curlogisticsno = nextLogisticNo;
                        }
                        else
                        {
                            bill_logisticsNo.Curlogisticsno = startLogisticNo;
                        }
                    }
                    else
                    {
                        bill_logisticsNo.Curlogisticsno = firstLogisticNo;
                    }
                }
                else
                {
                    bill_logisticsNo.Curlogisticsno = firstLogisticNo;
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                if (CurrentShipTemplate != null)
                {
                    // Uses the same signed-offset rule as SaveLogisticCompanyDzmd, but writes to
                    // the in-memory template without reloading it first.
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
            // Example: collected codes "A1，B2，" become "订单号:A1，B2运单号生成失败". TrimEnd removes only
            // trailing full-width commas.
            if (errors.Length > 0)
            {
                errors = "订单号:" + errors.TrimEnd(new char[] { '，' }) + "运单号生成失败";
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Flattens the printer → group → orders mapping into one list. It stamps the current time
        /// on each order and saves them with a single presenter call. An empty mapping passes an
        /// empty list.
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (string printer in dicPrinterAndOrders.Keys)
            {
                Dictionary<string, IList<Bill_order>> dicOrders = dicPrinterAndOrders[printer];
                foreach (string key in dicOrders.Keys)
                {
                    foreach (Bill_order order in dicOrders[key])
                    {
                        order.Modifytime = DateTime.Now;
                        orders.Add(order);
                    }
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
        }

        /// <summary>
        /// Builds the text of a check on the current selections, with parts separated by full-width
        /// commas. In printer mode it requires a printer and a template name; in list mode it
        /// requires a carrier name. For templates the presenter reports as Dzmd, the start-number
        /// checks are skipped and labels for the template and account kind are appended. The
        /// returned text then includes those labels too.
        /// </summary>
        public string Check()
        {
            StringBuilder s = new StringBuilder();
            bool isDzmd = false;
            if (IsShowPrinter)
            {
                // The printer is only required in printer mode, where a selected index of -1 means
                // none is chosen.
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    s.Append("请选择打印机，");
                }
            }

            if (IsShowPrinter)
            {
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
                {
                    s.Append("请选择快递单模板，");
                }
            }
            else
            {
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.Shipcompanyname))
                {
                    s.Append("请选择物流公司，");
                }
            }

            // The Dzmd decision comes from the presenter's IsDzmd on the template name, not from a
            // local test of the name.
            if (CurrentShipTemplate != null && !string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
                isDzmd = ShipTmpAndLogisticNoPresenter.IsDzmd(CurrentShipTemplate.ShipTemplateName);

            if (!isDzmd)
            {
                string startLogisticNo = txtLogisticNo.Text.Trim();
                // The start number is only needed when automatic creation is on. An empty number
                // with it off passes this check.
                if (chkAuto.Checked && string.IsNullOrEmpty(startLogisticNo))
                {
                    s.Append("请输入起始运单号，");
                }
                // CheckLogisticsNo validates the trimmed start number against the carrier id. The
                // rdoDefault choice is passed in as well.
                if (!string.IsNullOrEmpty(startLogisticNo) && chkAuto.Checked && !Common.LogisticNoTool.CheckLogisticsNo(this.CurrentShipTemplate.Shipcompanyid, txtLogisticNo.Text.Trim(), rdoDefault.Checked))
                {
                    s.Append("起始运单号不符合快递公司规则");
                }
            }
            else
            {
                if (CurrentShipTemplate.ShipTemplateName.Contains("顺丰"))
                    s.Append("顺丰电子面单");
                else
                {
                    s.Append("电子面单");
                }

                // Only template names with the outlet-account marker ("网点账号") get an account
                // label, and the first carrier marker that matches wins. The last two tests look
                // at the carrier name, not the template name.
                if (CurrentShipTemplate.ShipTemplateName.Contains("网点账号"))
                {
                    if (CurrentShipTemplate.ShipTemplateName.Contains("圆通"))
                    {
                        s.Append("圆通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("中通"))
                    {
                        s.Append("中通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("申通"))
                    {
                        s.Append("申通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("韵达"))
                    {
                        s.Append("韵达网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                    {
                        s.Append("安能网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("汇通"))
                    {
                        s.Append("百世网点账号");
                    }
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("供应链"))
                {
                    s.Append("百世供应链");
                }
                if(CurrentShipTemplate.ShipTemplateName.Contains("新京东快递"))
                {
                    s.Append("新京东快递");
                }
                

            }

            // Only the downward offset is limited. A value above 4, for example 5 with "下偏移", adds
            // a message, while the upward offset has no limit here.
            if (IsShowPrinter)
            {
                int top = DataConvert.ToInt(txtTB.Text);
                if (cmbTBLocation.Text == "下偏移" && top > 4)
                {
                    s.Append("下偏移不能大于4，");
                }
            }

            // Removes trailing full-width commas. A message ending without one is returned as it
            // is.
            return s.ToString().TrimEnd(new char[] { '，' }) ;
        }

        /// <summary>
        /// 初始化界面快递相关的设置
        /// </summary>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            // Has to run once before the batch methods and most handlers. It sets the mode flag,
            // binds the carrier or template combo, restores printer, template, offsets, step rule
            // and waybill number from stored settings, and restores the print-page, print-type,
            // print-tool and extra-template choices. The code at the end dereferences
            // CurrentShipTemplate, which has to be set by then.
            this.IsShowPrinter = IsShowPrinter;
            // A multi-printer setup selects the first auto-type item, which AutoType maps to 2;
            // otherwise the second item, which maps to 1.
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
                this.chkUnite.Visible = true;
            }
            else
            {
                this.chkUnite.Visible = false;
            }
            #region 订单列表界面
            // List mode hides the printer, offset and waybill-number controls, moves the waybill
            // group up 40 pixels and relabels the template combo as a carrier selector. chkAuto is
            // unchecked, so waybill numbers are not generated in this mode.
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
                //快递公司绑定
                DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                // Binding and then selecting raises cmbShipTemplate_SelectedIndexChanged. In list
                // mode that handler is what fills CurrentShipTemplate from the selected carrier
                // row.
                cmbShipTemplate.DataSource = dt;
                // The saved carrier id is the one written by the batch methods. A value of 0 or
                // less leaves no carrier selected.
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
            #endregion
            #region 订单发货界面
            else
            {
                // Printer mode starts with automatic creation on and binds every template returned
                // by GetAllShipTemplate(true).
                chkAuto.Checked = true;
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;

                //取得打印机和快递模板组合记录。
                cmbPrinter.Items.Clear();
                IList<string> printer = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                // In multi-printer mode the combo offers only the names stored in the print set,
                // split on ';'; for example "A;B" gives two items. Otherwise it offers the
                // printers the presenter reports.
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    string[] tmpPrinter = _printSet.Logisticsprinters.Split(';');
                    foreach (var s in tmpPrinter)
                    {
                        printer.Add(s);
                    }
                }
                else
                {
                    printer = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (var p in printer)
                {
                    cmbPrinter.Items.Add(p);
                }

                #region 绑定原来的打印机

                int curTmpId = 0;
                string curLogisticsNo = "";
                if (_printSet != null)
                {
                    // In single-printer mode the saved printer is reselected if it is still
                    // offered. Otherwise the first printer is used, and the exception raised when
                    // the list is empty is only logged. The template comes from the saved default
                    // id.
                    if (!_printSet.Usemultiprinter)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && printer.IndexOf(_printSet.Logisticsprinters) >= 0)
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
                        curTmpId = _printSet.Defaultlogisticsid;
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
                        // In multi-printer mode the first printer is selected, and the template
                        // comes from the printer-to-template records for that printer. The loop
                        // does not stop, so the last matching record wins.
                        IList<Bill_printerToTemplate> dzs = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (dzs != null && dzs.Count > 0)
                        {
                            foreach (Bill_printerToTemplate d in dzs)
                            {
                                if (d.Printers == cmbPrinter.Text)
                                {
                                    curTmpId = d.Logisticstmpid;
                                }
                            }
                        }
                    }
                }
                if (curTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = curTmpId;
                    foreach (Sys_shipTemplate s in listShipTemplate)
                    {
                        if (s.Id != curTmpId)
                        {
                            break;
                        }
                        else
                        {
                            // Turns the signed stored offsets back into direction and magnitude,
                            // the reverse of SaveLogisticCompanyDzmd. For example, TopOffSet -3
                            // shows as "上偏移" (up) with "3".
                            if (s.TopOffSet < 0)
                            {
                                cmbTBLocation.Text = "上偏移";
                                txtTB.Text = (-s.TopOffSet).ToString();
                            }
                            else
                            {
                                cmbTBLocation.Text = "下偏移";
                                txtTB.Text = s.TopOffSet.ToString();
                            }
                            if (s.LeftOffSet < 0)
                            {
                                cmbLRLocation.Text = "左偏移";
                                txtLR.Text = (-s.LeftOffSet).ToString();
                            }
                            else
                            {
                                cmbLRLocation.Text = "右偏移";
                                txtLR.Text = (s.LeftOffSet).ToString();
                            }
                            CurrentShipTemplate = s;
                            break;
                        }
                    }
                    // Shows the stored next waybill number for the restored template, when a
                    // record exists.
                    Bill_logisticsNo bill_logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(curTmpId, curLogisticsNo);
                    if (bill_logisticsNo != null)
                    {
                        txtLogisticNo.Text = bill_logisticsNo.Curlogisticsno;
                    }
                }
                else
                {
                    // With no template to restore, the first template is selected, and its
                    // selection handler sets CurrentShipTemplate.
                    cmbShipTemplate.SelectedIndex = 0;
                }
                #endregion
            }
            #endregion

            // Reads back the step rule that AutoCreateLogisticNo saves under "AddRude", with "1"
            // as the default.
            string addRule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = addRule;

            chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            // The print page is stored per template, under the template id followed by
            // "CaiNiaoPrintPageValue"; template 12 uses "12CaiNiaoPrintPageValue". The values
            // "firstPage", "secondPage" and "thirdPage" select the matching radio button. Any
            // other value leaves the buttons as they are.
            string index = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (index == "firstPage")
            {
                this.rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (index == "thirdPage")
            {
                this.rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (index == "secondPage")
            {
                // For carrier names with this marker, "secondPage" is checked against a global
                // page key. Its value is copied into the per-template key as "thirdPage" or
                // "secondPage", and the global key is then blanked.
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    index = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (index == "thirdPage")
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = true;
                        this.rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = false;
                        this.rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    this.rdbFirst.Checked = false;
                    this.rdbThree.Checked = false;
                    this.rdbTwo.Checked = true;

                }
            }

            // A stored empty print type becomes "ByNotPDD" and is saved. A missing key reads as
            // "ByShop". Each known value checks exactly one of the six print-type radio buttons.
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (string.IsNullOrEmpty(printType))
            {
                printType = "ByNotPDD";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByNotPDD");
            }
            if (printType == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByNotPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByJdAlpha")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
            }
            else
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            }

            string printRecord = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            //kstooltype的选择绑定
            this.cmbPrintTool.SelectedIndexChanged -= new EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            // The change handler is detached while the combo is bound and preselected, so binding
            // does not write to config. It is attached again once the stored or default tool is
            // selected.
            this.cmbPrintTool.DataSource = GetPrintTool();
            this.cmbPrintTool.DisplayMember = "Name";
            this.cmbPrintTool.ValueMember = "Value";
            string ksTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            // With no stored tool, "sszgtool" is selected and saved as the default.
            if (string.IsNullOrEmpty(ksTool))
            {
                this.cmbPrintTool.SelectedValue = "sszgtool";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ksTool", "ksToolValue", "sszgtool");
            }
            else
            {

                this.cmbPrintTool.SelectedValue = ksTool;
            }
            this.cmbPrintTool.SelectedIndexChanged += new EventHandler(this.cmbPrintTool_SelectedIndexChanged);

            // The extra-template combo is enabled only for carrier names with either of two
            // markers. Its stored value is kept per template id.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                this.cmbMoreTemp.Enabled = true;
                string cai = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                // The stored values "true" and "false" are replaced with "0", the value of
                // GetMoreTemp's default entry, so the combo selection matches one of its entries.
                if (cai == "true" || cai == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    cai = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> valuelist = GetMoreTemp();
                this.cmbMoreTemp.DataSource = valuelist;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = cai;

            }
            else
            {
                this.cmbMoreTemp.Enabled = false;
            }
            // The outlet print-type button is shown only for carrier names with either of two
            // markers.
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                this.rdbPrintByKdn.Visible = true;
            }
            else
            {
                this.rdbPrintByKdn.Visible = false;
            }
        }


        /// <summary>
        /// 初始化界面快递相关的设置
        /// </summary>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int logisticShipCompanyId)
        {
            // Works like the three-argument overload, but the carrier or template id comes from
            // logisticShipCompanyId and not from stored config. In printer mode it is used only
            // when a print set exists. In multi-printer mode it also requires some
            // printer-to-template record to match the current printer.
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
                this.chkUnite.Visible = true;
            }
            else
            {
                this.chkUnite.Visible = false;
            }
            #region 订单列表界面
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

                //快递公司绑定
                DataTable dt = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                cmbShipTemplate.DataSource = dt;
                // The caller's id is selected directly, and 0 or less leaves no carrier selected.
                if (logisticShipCompanyId <= 0)
                {
                    cmbShipTemplate.SelectedIndex = -1;
                }
                else
                {
                    cmbShipTemplate.SelectedValue = logisticShipCompanyId;
                }
            }
            #endregion
            #region 订单发货界面
            else
            {
                chkAuto.Checked = true;
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;

                //取得打印机和快递模板组合记录。
                cmbPrinter.Items.Clear();
                IList<string> printer = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    string[] tmpPrinter = _printSet.Logisticsprinters.Split(';');
                    foreach (var s in tmpPrinter)
                    {
                        printer.Add(s);
                    }
                }
                else
                {
                    printer = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (var p in printer)
                {
                    cmbPrinter.Items.Add(p);
                }

                #region 绑定原来的打印机

                int curTmpId = 0;
                string curLogisticsNo = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && printer.IndexOf(_printSet.Logisticsprinters) >= 0)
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
                        // In single-printer mode the caller's id replaces the stored default
                        // template.
                        curTmpId = logisticShipCompanyId;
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
                        IList<Bill_printerToTemplate> dzs = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (dzs != null && dzs.Count > 0)
                        {
                            foreach (Bill_printerToTemplate d in dzs)
                            {
                                if (d.Printers == cmbPrinter.Text)
                                {
                                    // The record only acts as a condition here. Whenever some
                                    // record matches the current printer, the caller's id is the
                                    // template that gets selected.
                                    curTmpId = logisticShipCompanyId;
                                }
                            }
                        }
                    }
                }
                if (curTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = curTmpId;
                    foreach (Sys_shipTemplate s in listShipTemplate)
                    {
                        if (s.Id != curTmpId)
                        {
                            break;
                        }
                        else
                        {
                            if (s.TopOffSet < 0)
                            {
                                cmbTBLocation.Text = "上偏移";
                                txtTB.Text = (-s.TopOffSet).ToString();
                            }
                            else
                            {
                                cmbTBLocation.Text = "下偏移";
                                txtTB.Text = s.TopOffSet.ToString();
                            }
                            if (s.LeftOffSet < 0)
                            {
                                cmbLRLocation.Text = "左偏移";
                                txtLR.Text = (-s.LeftOffSet).ToString();
                            }
                            else
                            {
                                cmbLRLocation.Text = "右偏移";
                                txtLR.Text = (s.LeftOffSet).ToString();
                            }
                            CurrentShipTemplate = s;
                            break;
                        }
                    }
                    // Shows the stored next waybill number for the chosen template, when a record
                    // exists.
                    Bill_logisticsNo bill_logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(curTmpId, curLogisticsNo);
                    if (bill_logisticsNo != null)
                    {
                        txtLogisticNo.Text = bill_logisticsNo.Curlogisticsno;
                    }
                }
                else
                {
                    cmbShipTemplate.SelectedIndex = 0;
                }
                #endregion
            }
            #endregion

            string addRule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = addRule;

            chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            string index = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (index == "firstPage")
            {
                this.rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (index == "thirdPage")
            {
                this.rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (index == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    index = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (index == "thirdPage")
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = true;
                        this.rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = false;
                        this.rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    this.rdbFirst.Checked = false;
                    this.rdbThree.Checked = false;
                    this.rdbTwo.Checked = true;

                }
            }

            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (string.IsNullOrEmpty(printType))
            {
                printType = "ByNotPDD";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByNotPDD");
            }
            // Unlike the other overload, there is no final fallback. An unrecognised stored value
            // leaves the radio buttons as they were and is not rewritten.
            if (printType == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByNotPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
            }
            else if (printType == "ByJdAlpha")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
            }

            string printRecord = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            //kstooltype的选择绑定
            this.cmbPrintTool.SelectedIndexChanged -= new EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            this.cmbPrintTool.DataSource = GetPrintTool();
            this.cmbPrintTool.DisplayMember = "Name";
            this.cmbPrintTool.ValueMember = "Value";
            string ksTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            if (string.IsNullOrEmpty(ksTool))
            {
                this.cmbPrintTool.SelectedValue = "sszgtool";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ksTool", "ksToolValue", "sszgtool");
            }
            else
            {

                this.cmbPrintTool.SelectedValue = ksTool;
            }
            this.cmbPrintTool.SelectedIndexChanged += new EventHandler(this.cmbPrintTool_SelectedIndexChanged);

            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                this.cmbMoreTemp.Enabled = true;
                string cai = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (cai == "true" || cai == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    cai = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> valuelist = GetMoreTemp();
                this.cmbMoreTemp.DataSource = valuelist;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = cai;

            }
            else
            {
                this.cmbMoreTemp.Enabled = false;
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                this.rdbPrintByKdn.Visible = true;
            }
            else
            {
                this.rdbPrintByKdn.Visible = false;
            }
        }


        /// <summary>
        /// Saves the chosen print tool at once. The handlers that open template screens read it
        /// back to decide the isTsb flag.
        /// </summary>
        private void cmbPrintTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbPrintTool.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ksTool", "ksToolValue", this.cmbPrintTool.SelectedValue.ToString());
            }
        }
        /// <summary>
        /// Returns three fixed tool entries. Their Values are the strings stored under "ksTool",
        /// and only "pttool" changes the isTsb flag sent to the presenter.
        /// </summary>
        public List<Bean> GetPrintTool()
        {
            List<Bean> valuelist = new List<Bean>();
            Bean va = new Bean();
            va.Name = "非菜鸟打印组件";
            va.Value = "pttool";
            valuelist.Add(va);
            Bean vb = new Bean();
            vb.Name = "拼多多打印组件";
            vb.Value = "pddtool";
            valuelist.Add(vb);
            Bean v = new Bean();
            v.Name = "菜鸟打印组件";
            v.Value = "sszgtool";
            valuelist.Add(v);
            return valuelist;
        }
        /// <summary>
        /// When the printer changes, this selects the template linked to it by the first
        /// printer-to-template record with an equal printer name, matched on the template's display
        /// text. It then loads that template's next waybill number. With no matching record the
        /// template stays as it is.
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
            // The match is an exact string comparison with the combo text. Only the first matching
            // record is used.
            foreach (Bill_printerToTemplate p in listPrinterToTmp)
            {
                if (p.Printers == printer)
                {
                    cmbShipTemplate.Text = p.Logisticstmpname;
                    CreateLogisticNo();
                    return;
                }
            }
        }

        /// <summary>
        /// Syncs the control with the newly selected template or carrier. It updates
        /// CurrentShipTemplate and the offset fields, sets the step-rule controls by carrier name,
        /// and switches between electronic waybill controls and normal waybill controls. In printer
        /// mode it reloads the next waybill number, then restores the per-template page,
        /// extra-template and outlet-button state.
        /// </summary>
        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tmpId = 0;
            string logisticNoRule = cmbRule.Text;

            if (IsShowPrinter)
            {
                // The selected id is looked up in listShipTemplate. If no entry matches,
                // CurrentShipTemplate keeps the previous template.
                tmpId = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                foreach (var temp in listShipTemplate)
                {
                    if (temp.Id == tmpId)
                    {
                        CurrentShipTemplate = temp;

                        if (temp.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-temp.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = (temp.LeftOffSet).ToString();
                        }
                        if (temp.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-temp.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = temp.TopOffSet.ToString();
                        }
                        break;
                    }
                }
            }
            else
            {
                // List mode has no template list, so one object is created once and its carrier
                // name and id are overwritten on each change.
                if (CurrentShipTemplate == null)
                {
                    CurrentShipTemplate = new Sys_shipTemplate();
                }
                CurrentShipTemplate.Shipcompanyname = cmbShipTemplate.Text;
                CurrentShipTemplate.Shipcompanyid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            }

            if (chkAuto.Checked)
            {
                // The carrier markers are tested in a fixed order and the first match wins. One
                // exact carrier name in the first group hides the step choice and forces rdoAdd.
                if (CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        this.rdoDefault.Checked = false;
                        this.rdoAdd.Visible = false;
                        this.rdoDefault.Visible = false;
                    }
                    else
                    {
                        // The stored isDefault flag, which defaults to true, decides whether
                        // rdoDefault or rdoAdd starts checked for this carrier group.
                        bool isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true")); ;
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = !isdefault;
                        rdoDefault.Checked = isdefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    bool isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true")); ;
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isdefault;
                    rdoDefault.Checked = isdefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true")); ;
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isdefault;
                    rdoDefault.Checked = isdefault;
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
            // This branch tests the combo's display text, not CurrentShipTemplate. Names with the
            // electronic waybill marker disable waybill-number entry and uncheck chkAuto.
            if (cmbShipTemplate.Text.Contains("电子面单"))
            {
                // Outlet-account templates show an account combo in place of the manage button.
                // The account list key is chosen by the first carrier marker found in the name.
                if (cmbShipTemplate.Text.Contains("网点账号"))
                {
                    btnCanDzmdManage.Visible = false;
                    cmbDzmdID.Visible = true;
                    List<Info> listInfo = new List<Info>();
                    // The marker order matters. A name containing two markers maps to the key of
                    // the earlier test. cmbDzmdID_SelectedIndexChanged uses the same order, so the
                    // key it writes is the key read here.
                    if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                    {
                        listInfo = GetDzmdIdList("ytAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                    {
                        listInfo = GetDzmdIdList("ztAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                    {
                        listInfo = GetDzmdIdList("stAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                    {
                        listInfo = GetDzmdIdList("ydAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                    {
                        listInfo = GetDzmdIdList("anAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                    {
                        listInfo = GetDzmdIdList("gylAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                    {
                        listInfo = GetDzmdIdList("bsAccount");
                    }

                    if (listInfo.Count > 0)
                    {
                        // The handler is detached during binding so the automatic selection does
                        // not overwrite the saved account. It is called explicitly once the saved
                        // entry has been reselected.
                        this.cmbDzmdID.SelectedIndexChanged -= new EventHandler(this.cmbDzmdID_SelectedIndexChanged);
                        cmbDzmdID.DataSource = listInfo;
                        cmbDzmdID.DisplayMember = "Name";
                        cmbDzmdID.ValueMember = "Id";
                        this.cmbDzmdID.SelectedIndexChanged += new EventHandler(this.cmbDzmdID_SelectedIndexChanged);
                        if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                        {
                            // The saved account number is the slot id of an entry in the list.
                            // Example: a saved "3" selects the entry whose id is "3"; a missing
                            // value or one not in the list selects index 0.
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            // The explicit call writes the selected id back. When the saved id was
                            // missing or not in the list, the first entry's id becomes the saved
                            // one.
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                        {
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                        {
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                        {
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                        {
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                        {
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                        {
                            int val = Math.Max(0, listInfo.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "")));
                            if (listInfo.Count > val)
                            {
                                cmbDzmdID.SelectedIndex = val;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                    }
                    else
                    {
                        // With no accounts configured, the account combo is emptied, and the
                        // controls below are still disabled.
                        cmbDzmdID.DataSource = null;
                        cmbDzmdID.DisplayMember = "Name";
                        cmbDzmdID.ValueMember = "Id";
                    }
                    btnCanDzmdManage.Enabled = false;
                    btnShipTemplate.Enabled = false;
                    btnSetShipTemplate.Enabled = false;
                    btnSendGoodsAddressManage.Enabled = false;
                    grpLogisticNo.Enabled = false;
                    // Unchecking raises chkAuto_CheckedChanged, which hides the start-number and
                    // step controls.
                    chkAuto.Checked = false;

                }
                else
                {
                    // Electronic waybill templates without outlet accounts keep the manage buttons
                    // available. Waybill entry is still disabled.
                    this.btnCanDzmdManage.Visible = true;
                    this.cmbDzmdID.Visible = false;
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
                this.btnCanDzmdManage.Visible = true;
                this.cmbDzmdID.Visible = false;
                btnShipTemplate.Enabled = true;
                btnSetShipTemplate.Enabled = true;
                btnCanDzmdManage.Enabled = false;
                btnSendGoodsAddressManage.Enabled = false;
                grpLogisticNo.Enabled = true;
                chkAuto.Checked = true;
                // Normal templates turn automatic creation back on. In printer mode they also load
                // the stored next number and step for this template and printer.
                if (IsShowPrinter)
                {
                    CreateLogisticNo();
                }
            }
            // The same per-template page restore as in InitalView. The selection made here takes
            // the page stored for the newly chosen template.
            string index = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (index == "firstPage")
            {
                this.rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (index == "thirdPage")
            {
                this.rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (index == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    index = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (index == "thirdPage")
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = true;
                        this.rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = false;
                        this.rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    this.rdbFirst.Checked = false;
                    this.rdbThree.Checked = false;
                    this.rdbTwo.Checked = true;

                }
            }


            // The same extra-template setup as in InitalView. The combo's selection comes from the
            // value stored for the new template id.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                this.cmbMoreTemp.Enabled = true;
                string cai = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (cai == "true" || cai == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    cai = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> valuelist = GetMoreTemp();
                this.cmbMoreTemp.DataSource = valuelist;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = cai;

            }
            else
            {
                this.cmbMoreTemp.Enabled = false;
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                this.rdbPrintByKdn.Visible = true;
            }
            else
            {
                this.rdbPrintByKdn.Visible = false;
            }
        }

        /// <summary>
        /// Builds the account list for one account key by scanning slots 1 to 50. Slot 1 reads the
        /// account from the bare key, and later slots from the key plus a two-digit number. A slot
        /// is listed when it has a name or an account, shown as "name(account)" or just the
        /// account. For example, shipName "ztAccount" with slot 3 reads "ztAccountName03" and
        /// "ztAccount03"; name "Shop" and account "X" give Id "3" and Name "Shop(X)".
        /// </summary>
        private List<Info> GetDzmdIdList(string shipName)
        {
            List<Info> listInfo = new List<Info>();
            for (int i = 0; i < 50; i++)
            {
                // PadLeft(2, '0') turns slot 1 into "01" and leaves slot 10 as "10", so the key
                // suffixes always have two digits.
                string name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "Name" + (i + 1).ToString().PadLeft(2, '0'), "");

                if (i == 0)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        // A slot with no name is listed only when its account value is non-empty.
                        // A slot with neither is skipped, and later slots are still scanned.
                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")))
                        {
                            listInfo.Add(new Info()
                            {
                                Id = "1",
                                Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")
                            });
                        }
                    }
                    else
                    {
                        listInfo.Add(new Info()
                        {
                            Id = "1",
                            Name = name + "(" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") + ")"
                        });
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")))
                        {
                            listInfo.Add(new Info()
                            {
                                Id = DataConvert.ToString(i + 1),
                                Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")
                            });
                        }
                    }
                    else
                    {
                        listInfo.Add(new Info()
                        {
                            Id = DataConvert.ToString(i + 1),
                            Name = name + "(" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") + ")"
                        });
                    }
                }

            }

            return listInfo;
        }

        /// <summary>
        /// Loads the stored waybill record for the selected template and current printer into the
        /// start-number and step controls. With no record, it clears the start number and resets
        /// the step to "1". It uses a local variable, so the bill_logisticsNo field is not changed.
        /// </summary>
        private void CreateLogisticNo()
        {
            Bill_logisticsNo bill_logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(DataConvert.ToInt(cmbShipTemplate.SelectedValue), cmbPrinter.Text);
            if (bill_logisticsNo == null)
            {
                txtLogisticNo.Text = "";
                cmbRule.Text = "1";
                return;
            }
            cmbRule.Text = bill_logisticsNo.Autoadd.ToString();
            txtLogisticNo.Text = bill_logisticsNo.Curlogisticsno;
        }

        /// <summary>
        /// Opens the template selection dialog with every template, since GetAllShipTemplate is
        /// called with null. On OK it rebinds the combo for the current mode. Rebinding raises the
        /// selection handler, which refreshes CurrentShipTemplate.
        /// </summary>
        private void btnShipTemplate_Click(object sender, EventArgs e)
        {
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = PrintSetPresenter;
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> myShipTemplates = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(null);//我的模板
            view.InitalView(myShipTemplates);


            if (view.ShowDialog() == DialogResult.OK)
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
            }
        }

        /// <summary>
        /// Shows or hides the start-number, step and auto-type controls when automatic creation is
        /// toggled. When checked, it applies the same carrier-marker rules for the step radio
        /// buttons as cmbShipTemplate_SelectedIndexChanged, so CurrentShipTemplate must be set.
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
                if (CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        this.rdoDefault.Checked = false;
                        this.rdoAdd.Visible = false;
                        this.rdoDefault.Visible = false;
                    }
                    else
                    {
                        bool isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true")); ;
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = !isdefault;
                        rdoDefault.Checked = isdefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    bool isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true")); ;
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isdefault;
                    rdoDefault.Checked = isdefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true")); ;
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isdefault;
                    rdoDefault.Checked = isdefault;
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
                // Unchecking hides every waybill-number control, including both step radio
                // buttons.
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

        /// <summary>
        /// Opens the template manager with the isTsb flag, which is false only when the stored tool
        /// is "pttool". Afterwards it reloads the current template by Id, rebinds the combo for the
        /// current mode and reselects that Id. It selects 0 when the template can no longer be
        /// loaded.
        /// </summary>
        private void btnSetShipTemplate_Click(object sender, EventArgs e)
        {
            bool isTsb = true;
            string ksTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            if (!string.IsNullOrEmpty(ksTool))
            {
                if (ksTool == "pttool")
                {
                    isTsb = false;
                }
            }
            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(cmbShipTemplate.Text, isTsb);
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate != null)
            {
                int shipCompanyId = CurrentShipTemplate.Id;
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
                cmbShipTemplate.SelectedValue = shipCompanyId;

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
                cmbShipTemplate.SelectedValue = 0;
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null SelectedValue, so with nothing selected the
        /// presenter receives 0.
        /// </summary>
        private void btnCanDzmdManage_Click(object sender, EventArgs e)
        {
            ShipTmpAndLogisticNoPresenter.CanDzmdManage(Convert.ToInt32(cmbShipTemplate.SelectedValue));
        }

        /// <summary>
        /// Chooses the address screen from the stored print type: "ByAccount", "ByPDD" and
        /// "ByNotPDD" each have their own presenter call. Every other value, including empty, uses
        /// SendGoodsAddressManage.
        /// </summary>
        private void btnSendGoodsAddressManage_Click(object sender, EventArgs e)
        {
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "");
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

        /// <summary>
        /// Saves the selected account slot id under the key for the first carrier marker found in
        /// the template text. This key is what cmbShipTemplate_SelectedIndexChanged reads to
        /// restore the selection.
        /// </summary>
        private void cmbDzmdID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
        }

        /// <summary>
        /// Reloads the current template, marks it as Dzmd when its name contains the electronic
        /// waybill marker, and opens the content screen with the isTsb flag taken from the stored
        /// print tool.
        /// </summary>
        private void btnSetContent_Click(object sender, EventArgs e)
        {
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate.ShipTemplateName.Contains("电子面单"))
            {
                CurrentShipTemplate.IsDzmd = true;
            }
            else
            {
                CurrentShipTemplate.IsDzmd = false;
            }
            bool isTsb = true;
            string ksTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            if (!string.IsNullOrEmpty(ksTool))
            {
                if (ksTool == "pttool")
                {
                    isTsb = false;
                }
            }
            ShipTmpAndLogisticNoPresenter.ShowSetContent(CurrentShipTemplate, isTsb);
        }

        /// <summary>
        /// Each page button stores its page under the current template id's key. InitalView and the
        /// template handler read that key back.
        /// </summary>
        private void rdbTwo_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = false;
            rdbTwo.Checked = true;
            rdbThree.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
        }

        private void rdbThree_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = false;
            rdbTwo.Checked = false;
            rdbThree.Checked = true;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
        }

        /// <summary>
        /// Each print-type button checks itself, clears the other five and stores its value.
        /// InitalView and btnSendGoodsAddressManage_Click read that value back.
        /// </summary>
        private void rdbPrintByShop_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = true;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
        }

        private void rdbPrintByCNAccount_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = true;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByAccount");
        }

        private void rdbFirst_Click(object sender, EventArgs e)
        {
            rdbFirst.Checked = true;
            rdbTwo.Checked = false;
            rdbThree.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "firstPage");
        }

        private void rdbPrintByKdn_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = true;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByKdn");
        }

        private void rdbPrintByPDD_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = true;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByPDD");
        }

        private void rdbPrintByNotPDD_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = true;
            rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByNotPDD");
        }

        /// <summary>
        /// Stores the chosen extra template under the current template id. InitalView and the
        /// template handler use it to reselect the entry.
        /// </summary>
        private void cmbMoreTemp_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (this.cmbMoreTemp.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", this.cmbMoreTemp.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Returns the default entry with Value "0", followed by entries parsed from the system
        /// setting "FMtemplate". That setting is a ';'-separated list of "name_value" pairs. Pieces
        /// that do not split into exactly two parts on '_' are skipped; for example "A_1;B_2;C"
        /// gives the default, A/1 and B/2.
        /// </summary>
        public List<Bean> GetMoreTemp()
        {
            List<Bean> valuelist = new List<Bean>();
            Bean v = new Bean();
            v.Name = "默认模板";
            v.Value = "0";
            valuelist.Add(v);
            string sf = ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "FMtemplate", "");
            if (!string.IsNullOrEmpty(sf))
            {
                string[] fms = sf.Split(';');
                foreach (string fm in fms)
                {
                    string[] temp = fm.Split('_');
                    if (temp.Length == 2)
                    {
                        valuelist.Add(new Bean { Name = temp[0], Value = temp[1] });
                    }
                }
            }

            return valuelist;
        }

        private void rdbPrintByJdAlpha_Click(object sender, EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = true;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByJdAlpha");
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every child control and wires the handlers. cmbPrintTool gets no
        /// handler here, because InitalView attaches it after binding, and the cmbRule items "1" to
        /// "9" are the step values the code reads as numbers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrinter = new System.Windows.Forms.Label();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.lblShipTmp = new System.Windows.Forms.Label();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.btnShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.grpLogisticNo = new System.Windows.Forms.GroupBox();
            this.rdoDefault = new System.Windows.Forms.RadioButton();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.chkUnite = new System.Windows.Forms.CheckBox();
            this.cmbAutoType = new System.Windows.Forms.ComboBox();
            this.lblPic = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.cmbRule = new System.Windows.Forms.ComboBox();
            this.lblLogisticNo = new System.Windows.Forms.Label();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.panelLoation = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTBLocation = new System.Windows.Forms.ComboBox();
            this.cmbLRLocation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTB = new System.Windows.Forms.TextBox();
            this.txtLR = new System.Windows.Forms.TextBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSetShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCanDzmdManage = new DevExpress.XtraEditors.SimpleButton();
            this.btnSendGoodsAddressManage = new DevExpress.XtraEditors.SimpleButton();
            this.cmbDzmdID = new System.Windows.Forms.ComboBox();
            this.btnSetContent = new DevExpress.XtraEditors.SimpleButton();
            this.rdbThree = new System.Windows.Forms.RadioButton();
            this.rdbTwo = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbPrintByJdAlpha = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rdbPrintByNotPDD = new System.Windows.Forms.RadioButton();
            this.rdbPrintByPDD = new System.Windows.Forms.RadioButton();
            this.rdbPrintByKdn = new System.Windows.Forms.RadioButton();
            this.rdbPrintByShop = new System.Windows.Forms.RadioButton();
            this.rdbPrintByCNAccount = new System.Windows.Forms.RadioButton();
            this.rdbFirst = new System.Windows.Forms.RadioButton();
            this.cmbMoreTemp = new System.Windows.Forms.ComboBox();
            this.cmbPrintTool = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grpLogisticNo.SuspendLayout();
            this.panelLoation.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(31, 13);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(43, 14);
            this.lblPrinter.TabIndex = 0;
            this.lblPrinter.Text = "打印机";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(87, 10);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(250, 20);
            this.cmbPrinter.TabIndex = 1;
            this.cmbPrinter.SelectedIndexChanged += new System.EventHandler(this.cmbPrinter_SelectedIndexChanged);
            // 
            // lblShipTmp
            // 
            this.lblShipTmp.AutoSize = true;
            this.lblShipTmp.Location = new System.Drawing.Point(7, 41);
            this.lblShipTmp.Name = "lblShipTmp";
            this.lblShipTmp.Size = new System.Drawing.Size(67, 14);
            this.lblShipTmp.TabIndex = 2;
            this.lblShipTmp.Text = "快递单模板";
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(87, 38);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(250, 20);
            this.cmbShipTemplate.TabIndex = 3;
            this.cmbShipTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbShipTemplate_SelectedIndexChanged);
            // 
            // btnShipTemplate
            // 
            this.btnShipTemplate.Location = new System.Drawing.Point(446, 37);
            this.btnShipTemplate.Name = "btnShipTemplate";
            this.btnShipTemplate.Size = new System.Drawing.Size(87, 23);
            this.btnShipTemplate.TabIndex = 4;
            this.btnShipTemplate.Text = "常用模板设置";
            this.btnShipTemplate.Click += new System.EventHandler(this.btnShipTemplate_Click);
            // 
            // grpLogisticNo
            // 
            this.grpLogisticNo.Controls.Add(this.rdoDefault);
            this.grpLogisticNo.Controls.Add(this.rdoAdd);
            this.grpLogisticNo.Controls.Add(this.chkUnite);
            this.grpLogisticNo.Controls.Add(this.cmbAutoType);
            this.grpLogisticNo.Controls.Add(this.lblPic);
            this.grpLogisticNo.Controls.Add(this.lblAdd);
            this.grpLogisticNo.Controls.Add(this.txtLogisticNo);
            this.grpLogisticNo.Controls.Add(this.cmbRule);
            this.grpLogisticNo.Controls.Add(this.lblLogisticNo);
            this.grpLogisticNo.Controls.Add(this.chkAuto);
            this.grpLogisticNo.Location = new System.Drawing.Point(3, 105);
            this.grpLogisticNo.Name = "grpLogisticNo";
            this.grpLogisticNo.Size = new System.Drawing.Size(592, 72);
            this.grpLogisticNo.TabIndex = 11;
            this.grpLogisticNo.TabStop = false;
            this.grpLogisticNo.Text = "运单号设置";
            // 
            // rdoDefault
            // 
            this.rdoDefault.AutoSize = true;
            this.rdoDefault.Location = new System.Drawing.Point(422, 48);
            this.rdoDefault.Name = "rdoDefault";
            this.rdoDefault.Size = new System.Drawing.Size(97, 18);
            this.rdoDefault.TabIndex = 22;
            this.rdoDefault.TabStop = true;
            this.rdoDefault.Text = "特殊规则联想";
            this.rdoDefault.UseVisualStyleBackColor = true;
            // 
            // rdoAdd
            // 
            this.rdoAdd.AutoSize = true;
            this.rdoAdd.Checked = true;
            this.rdoAdd.Location = new System.Drawing.Point(423, 24);
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.Size = new System.Drawing.Size(14, 13);
            this.rdoAdd.TabIndex = 21;
            this.rdoAdd.TabStop = true;
            this.rdoAdd.UseVisualStyleBackColor = true;
            // 
            // chkUnite
            // 
            this.chkUnite.AutoSize = true;
            this.chkUnite.Location = new System.Drawing.Point(274, 48);
            this.chkUnite.Name = "chkUnite";
            this.chkUnite.Size = new System.Drawing.Size(86, 18);
            this.chkUnite.TabIndex = 20;
            this.chkUnite.Text = "合并运单号";
            this.chkUnite.UseVisualStyleBackColor = true;
            // 
            // cmbAutoType
            // 
            this.cmbAutoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoType.FormattingEnabled = true;
            this.cmbAutoType.Items.AddRange(new object[] {
            "没有运单号时，自动生成运单号",
            "总是为订单生成新的运单号"});
            this.cmbAutoType.Location = new System.Drawing.Point(84, 46);
            this.cmbAutoType.Name = "cmbAutoType";
            this.cmbAutoType.Size = new System.Drawing.Size(178, 20);
            this.cmbAutoType.TabIndex = 19;
            // 
            // lblPic
            // 
            this.lblPic.AutoSize = true;
            this.lblPic.ForeColor = System.Drawing.Color.Red;
            this.lblPic.Location = new System.Drawing.Point(257, 25);
            this.lblPic.Name = "lblPic";
            this.lblPic.Size = new System.Drawing.Size(14, 14);
            this.lblPic.TabIndex = 18;
            this.lblPic.Text = "*";
            // 
            // lblAdd
            // 
            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(438, 23);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(55, 14);
            this.lblAdd.TabIndex = 15;
            this.lblAdd.Text = "顺序递增";
            // 
            // txtLogisticNo
            // 
            this.txtLogisticNo.Location = new System.Drawing.Point(274, 20);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new System.Drawing.Size(143, 21);
            this.txtLogisticNo.TabIndex = 14;
            // 
            // cmbRule
            // 
            this.cmbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRule.FormattingEnabled = true;
            this.cmbRule.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbRule.Location = new System.Drawing.Point(499, 20);
            this.cmbRule.Name = "cmbRule";
            this.cmbRule.Size = new System.Drawing.Size(87, 20);
            this.cmbRule.TabIndex = 13;
            // 
            // lblLogisticNo
            // 
            this.lblLogisticNo.AutoSize = true;
            this.lblLogisticNo.Location = new System.Drawing.Point(195, 23);
            this.lblLogisticNo.Name = "lblLogisticNo";
            this.lblLogisticNo.Size = new System.Drawing.Size(67, 14);
            this.lblLogisticNo.TabIndex = 12;
            this.lblLogisticNo.Text = "起始运单号";
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Checked = true;
            this.chkAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuto.Location = new System.Drawing.Point(84, 21);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(114, 18);
            this.chkAuto.TabIndex = 11;
            this.chkAuto.Text = "自动生成运单号:";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // panelLoation
            // 
            this.panelLoation.Controls.Add(this.label4);
            this.panelLoation.Controls.Add(this.cmbTBLocation);
            this.panelLoation.Controls.Add(this.cmbLRLocation);
            this.panelLoation.Controls.Add(this.label9);
            this.panelLoation.Controls.Add(this.label10);
            this.panelLoation.Controls.Add(this.txtTB);
            this.panelLoation.Controls.Add(this.txtLR);
            this.panelLoation.Location = new System.Drawing.Point(4, 67);
            this.panelLoation.Name = "panelLoation";
            this.panelLoation.Size = new System.Drawing.Size(465, 38);
            this.panelLoation.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 27;
            this.label4.Text = "偏移设置";
            // 
            // cmbTBLocation
            // 
            this.cmbTBLocation.FormattingEnabled = true;
            this.cmbTBLocation.Items.AddRange(new object[] {
            "上偏移",
            "下偏移"});
            this.cmbTBLocation.Location = new System.Drawing.Point(272, 7);
            this.cmbTBLocation.Name = "cmbTBLocation";
            this.cmbTBLocation.Size = new System.Drawing.Size(76, 20);
            this.cmbTBLocation.TabIndex = 26;
            // 
            // cmbLRLocation
            // 
            this.cmbLRLocation.FormattingEnabled = true;
            this.cmbLRLocation.Items.AddRange(new object[] {
            "左偏移",
            "右偏移"});
            this.cmbLRLocation.Location = new System.Drawing.Point(83, 6);
            this.cmbLRLocation.Name = "cmbLRLocation";
            this.cmbLRLocation.Size = new System.Drawing.Size(70, 20);
            this.cmbLRLocation.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoEllipsis = true;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(427, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 17);
            this.label9.TabIndex = 23;
            this.label9.Text = "毫米";
            // 
            // label10
            // 
            this.label10.AutoEllipsis = true;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(231, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 17);
            this.label10.TabIndex = 24;
            this.label10.Text = "毫米";
            // 
            // txtTB
            // 
            this.txtTB.Location = new System.Drawing.Point(352, 6);
            this.txtTB.Name = "txtTB";
            this.txtTB.Size = new System.Drawing.Size(69, 21);
            this.txtTB.TabIndex = 22;
            this.txtTB.Text = "0";
            // 
            // txtLR
            // 
            this.txtLR.Location = new System.Drawing.Point(158, 6);
            this.txtLR.Name = "txtLR";
            this.txtLR.Size = new System.Drawing.Size(70, 21);
            this.txtLR.TabIndex = 21;
            this.txtLR.Text = "0";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(71, 16);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(14, 14);
            this.lblTip.TabIndex = 15;
            this.lblTip.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(71, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 16;
            this.label5.Text = "*";
            // 
            // btnSetShipTemplate
            // 
            this.btnSetShipTemplate.Location = new System.Drawing.Point(538, 37);
            this.btnSetShipTemplate.Name = "btnSetShipTemplate";
            this.btnSetShipTemplate.Size = new System.Drawing.Size(101, 23);
            this.btnSetShipTemplate.TabIndex = 18;
            this.btnSetShipTemplate.Text = "快递单模板管理";
            this.btnSetShipTemplate.Click += new System.EventHandler(this.btnSetShipTemplate_Click);
            // 
            // btnCanDzmdManage
            // 
            this.btnCanDzmdManage.Location = new System.Drawing.Point(343, 36);
            this.btnCanDzmdManage.Name = "btnCanDzmdManage";
            this.btnCanDzmdManage.Size = new System.Drawing.Size(100, 23);
            this.btnCanDzmdManage.TabIndex = 19;
            this.btnCanDzmdManage.Text = "可用面单数管理";
            this.btnCanDzmdManage.Click += new System.EventHandler(this.btnCanDzmdManage_Click);
            // 
            // btnSendGoodsAddressManage
            // 
            this.btnSendGoodsAddressManage.Location = new System.Drawing.Point(642, 37);
            this.btnSendGoodsAddressManage.Name = "btnSendGoodsAddressManage";
            this.btnSendGoodsAddressManage.Size = new System.Drawing.Size(63, 23);
            this.btnSendGoodsAddressManage.TabIndex = 21;
            this.btnSendGoodsAddressManage.Text = "切换网点";
            this.btnSendGoodsAddressManage.Click += new System.EventHandler(this.btnSendGoodsAddressManage_Click);
            // 
            // cmbDzmdID
            // 
            this.cmbDzmdID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDzmdID.FormattingEnabled = true;
            this.cmbDzmdID.Location = new System.Drawing.Point(344, 38);
            this.cmbDzmdID.Name = "cmbDzmdID";
            this.cmbDzmdID.Size = new System.Drawing.Size(98, 20);
            this.cmbDzmdID.TabIndex = 60;
            this.cmbDzmdID.Visible = false;
            this.cmbDzmdID.SelectedIndexChanged += new System.EventHandler(this.cmbDzmdID_SelectedIndexChanged);
            // 
            // btnSetContent
            // 
            this.btnSetContent.Location = new System.Drawing.Point(737, 73);
            this.btnSetContent.Name = "btnSetContent";
            this.btnSetContent.Size = new System.Drawing.Size(91, 23);
            this.btnSetContent.TabIndex = 62;
            this.btnSetContent.Text = "设置商品信息";
            this.btnSetContent.Click += new System.EventHandler(this.btnSetContent_Click);
            // 
            // rdbThree
            // 
            this.rdbThree.AutoSize = true;
            this.rdbThree.Location = new System.Drawing.Point(583, 75);
            this.rdbThree.Name = "rdbThree";
            this.rdbThree.Size = new System.Drawing.Size(49, 18);
            this.rdbThree.TabIndex = 65;
            this.rdbThree.Text = "三联";
            this.rdbThree.UseVisualStyleBackColor = true;
            this.rdbThree.Click += new System.EventHandler(this.rdbThree_Click);
            // 
            // rdbTwo
            // 
            this.rdbTwo.AutoSize = true;
            this.rdbTwo.Checked = true;
            this.rdbTwo.Location = new System.Drawing.Point(528, 75);
            this.rdbTwo.Name = "rdbTwo";
            this.rdbTwo.Size = new System.Drawing.Size(49, 18);
            this.rdbTwo.TabIndex = 64;
            this.rdbTwo.TabStop = true;
            this.rdbTwo.Text = "二联";
            this.rdbTwo.UseVisualStyleBackColor = true;
            this.rdbTwo.Click += new System.EventHandler(this.rdbTwo_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbPrintByJdAlpha);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.rdbPrintByNotPDD);
            this.panel1.Controls.Add(this.rdbPrintByPDD);
            this.panel1.Controls.Add(this.rdbPrintByKdn);
            this.panel1.Controls.Add(this.rdbPrintByShop);
            this.panel1.Controls.Add(this.rdbPrintByCNAccount);
            this.panel1.Location = new System.Drawing.Point(402, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(425, 35);
            this.panel1.TabIndex = 69;
            // 
            // rdbPrintByJdAlpha
            // 
            this.rdbPrintByJdAlpha.AutoSize = true;
            this.rdbPrintByJdAlpha.Location = new System.Drawing.Point(325, 12);
            this.rdbPrintByJdAlpha.Name = "rdbPrintByJdAlpha";
            this.rdbPrintByJdAlpha.Size = new System.Drawing.Size(49, 18);
            this.rdbPrintByJdAlpha.TabIndex = 83;
            this.rdbPrintByJdAlpha.Text = "无界";
            this.rdbPrintByJdAlpha.UseVisualStyleBackColor = true;
            this.rdbPrintByJdAlpha.Click += new System.EventHandler(this.rdbPrintByJdAlpha_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::jalrero.KSOrderPrint.View.Properties.Resources.热门;
            this.pictureBox1.Location = new System.Drawing.Point(162, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 13);
            this.pictureBox1.TabIndex = 81;
            this.pictureBox1.TabStop = false;
            // 
            // rdbPrintByNotPDD
            // 
            this.rdbPrintByNotPDD.AutoSize = true;
            this.rdbPrintByNotPDD.Location = new System.Drawing.Point(240, 12);
            this.rdbPrintByNotPDD.Name = "rdbPrintByNotPDD";
            this.rdbPrintByNotPDD.Size = new System.Drawing.Size(85, 18);
            this.rdbPrintByNotPDD.TabIndex = 78;
            this.rdbPrintByNotPDD.Text = "无拼多多店";
            this.rdbPrintByNotPDD.UseVisualStyleBackColor = true;
            this.rdbPrintByNotPDD.Click += new System.EventHandler(this.rdbPrintByNotPDD_Click);
            // 
            // rdbPrintByPDD
            // 
            this.rdbPrintByPDD.AutoSize = true;
            this.rdbPrintByPDD.Location = new System.Drawing.Point(152, 12);
            this.rdbPrintByPDD.Name = "rdbPrintByPDD";
            this.rdbPrintByPDD.Size = new System.Drawing.Size(85, 18);
            this.rdbPrintByPDD.TabIndex = 77;
            this.rdbPrintByPDD.Text = "有拼多多店";
            this.rdbPrintByPDD.UseVisualStyleBackColor = true;
            this.rdbPrintByPDD.Click += new System.EventHandler(this.rdbPrintByPDD_Click);
            // 
            // rdbPrintByKdn
            // 
            this.rdbPrintByKdn.AutoSize = true;
            this.rdbPrintByKdn.Location = new System.Drawing.Point(375, 12);
            this.rdbPrintByKdn.Name = "rdbPrintByKdn";
            this.rdbPrintByKdn.Size = new System.Drawing.Size(49, 18);
            this.rdbPrintByKdn.TabIndex = 68;
            this.rdbPrintByKdn.Text = "网点";
            this.rdbPrintByKdn.UseVisualStyleBackColor = true;
            this.rdbPrintByKdn.Visible = false;
            this.rdbPrintByKdn.Click += new System.EventHandler(this.rdbPrintByKdn_Click);
            // 
            // rdbPrintByShop
            // 
            this.rdbPrintByShop.AutoSize = true;
            this.rdbPrintByShop.Checked = true;
            this.rdbPrintByShop.Location = new System.Drawing.Point(3, 12);
            this.rdbPrintByShop.Name = "rdbPrintByShop";
            this.rdbPrintByShop.Size = new System.Drawing.Size(73, 18);
            this.rdbPrintByShop.TabIndex = 64;
            this.rdbPrintByShop.TabStop = true;
            this.rdbPrintByShop.Text = "有淘宝店";
            this.rdbPrintByShop.UseVisualStyleBackColor = true;
            this.rdbPrintByShop.Click += new System.EventHandler(this.rdbPrintByShop_Click);
            // 
            // rdbPrintByCNAccount
            // 
            this.rdbPrintByCNAccount.AutoSize = true;
            this.rdbPrintByCNAccount.Location = new System.Drawing.Point(76, 12);
            this.rdbPrintByCNAccount.Name = "rdbPrintByCNAccount";
            this.rdbPrintByCNAccount.Size = new System.Drawing.Size(73, 18);
            this.rdbPrintByCNAccount.TabIndex = 65;
            this.rdbPrintByCNAccount.Text = "无淘宝店";
            this.rdbPrintByCNAccount.UseVisualStyleBackColor = true;
            this.rdbPrintByCNAccount.Click += new System.EventHandler(this.rdbPrintByCNAccount_Click);
            // 
            // rdbFirst
            // 
            this.rdbFirst.AutoSize = true;
            this.rdbFirst.Location = new System.Drawing.Point(472, 75);
            this.rdbFirst.Name = "rdbFirst";
            this.rdbFirst.Size = new System.Drawing.Size(49, 18);
            this.rdbFirst.TabIndex = 70;
            this.rdbFirst.Text = "一联";
            this.rdbFirst.UseVisualStyleBackColor = true;
            this.rdbFirst.Click += new System.EventHandler(this.rdbFirst_Click);
            // 
            // cmbMoreTemp
            // 
            this.cmbMoreTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMoreTemp.FormattingEnabled = true;
            this.cmbMoreTemp.Location = new System.Drawing.Point(633, 75);
            this.cmbMoreTemp.Name = "cmbMoreTemp";
            this.cmbMoreTemp.Size = new System.Drawing.Size(98, 20);
            this.cmbMoreTemp.TabIndex = 75;
            this.cmbMoreTemp.SelectedIndexChanged += new System.EventHandler(this.cmbMoreTemp_SelectedIndexChanged);
            // 
            // cmbPrintTool
            // 
            this.cmbPrintTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintTool.FormattingEnabled = true;
            this.cmbPrintTool.Location = new System.Drawing.Point(711, 39);
            this.cmbPrintTool.Name = "cmbPrintTool";
            this.cmbPrintTool.Size = new System.Drawing.Size(110, 20);
            this.cmbPrintTool.TabIndex = 80;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(343, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 14);
            this.label2.TabIndex = 81;
            this.label2.Text = "电子面单:";
            // 
            // ShipTmpAndLogisticNoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbPrintTool);
            this.Controls.Add(this.cmbMoreTemp);
            this.Controls.Add(this.rdbFirst);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rdbThree);
            this.Controls.Add(this.rdbTwo);
            this.Controls.Add(this.btnSetContent);
            this.Controls.Add(this.cmbDzmdID);
            this.Controls.Add(this.btnSendGoodsAddressManage);
            this.Controls.Add(this.btnCanDzmdManage);
            this.Controls.Add(this.btnSetShipTemplate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.panelLoation);
            this.Controls.Add(this.grpLogisticNo);
            this.Controls.Add(this.btnShipTemplate);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.lblShipTmp);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.lblPrinter);
            this.Name = "ShipTmpAndLogisticNoView";
            this.Size = new System.Drawing.Size(830, 180);
            this.grpLogisticNo.ResumeLayout(false);
            this.grpLogisticNo.PerformLayout();
            this.panelLoation.ResumeLayout(false);
            this.panelLoation.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Designer-created child controls. The methods above read their Text, Checked and
        /// SelectedValue directly, so renaming an item text in InitializeComponent changes the
        /// logic that compares against those strings.
        /// </summary>
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.Label lblShipTmp;
        private System.Windows.Forms.ComboBox cmbShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnShipTemplate;
        private System.Windows.Forms.GroupBox grpLogisticNo;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.TextBox txtLogisticNo;
        private System.Windows.Forms.ComboBox cmbRule;
        private System.Windows.Forms.Label lblLogisticNo;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.Panel panelLoation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbTBLocation;
        private System.Windows.Forms.ComboBox cmbLRLocation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTB;
        private System.Windows.Forms.TextBox txtLR;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPic;
        private System.Windows.Forms.ComboBox cmbAutoType;
        private System.Windows.Forms.CheckBox chkUnite;
        private DevExpress.XtraEditors.SimpleButton btnSetShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnCanDzmdManage;
        private System.Windows.Forms.RadioButton rdoDefault;
        private System.Windows.Forms.RadioButton rdoAdd;
        private DevExpress.XtraEditors.SimpleButton btnSendGoodsAddressManage;
        private System.Windows.Forms.ComboBox cmbDzmdID;
        private DevExpress.XtraEditors.SimpleButton btnSetContent;
        private System.Windows.Forms.RadioButton rdbThree;
        private System.Windows.Forms.RadioButton rdbTwo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbPrintByShop;
        private System.Windows.Forms.RadioButton rdbPrintByCNAccount;
        private System.Windows.Forms.RadioButton rdbFirst;
        private System.Windows.Forms.RadioButton rdbPrintByKdn;
        private System.Windows.Forms.ComboBox cmbMoreTemp;
        private System.Windows.Forms.RadioButton rdbPrintByNotPDD;
        private System.Windows.Forms.RadioButton rdbPrintByPDD;
        private System.Windows.Forms.ComboBox cmbPrintTool;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rdbPrintByJdAlpha;
        private System.Windows.Forms.Label label2;

        #endregion
    }
}
