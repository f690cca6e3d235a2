/*
 * Lets the user choose a printer and a delivery-note template, and assigns nine-digit delivery
 * print numbers to orders. InitialView fills both combo boxes from the presenter, preferring the
 * printer and default template saved in a Bill_printSet, and the Printer, InvoiceTmp and
 * InvoiceTmpId properties read back the current choice. SeperateOrderLogisticNo gives each order
 * its own number. UniteOrderLogisticNo keeps already printed orders under their existing number
 * and uses UniteOrder to make orders with the same shop, phone, district and street address share
 * one new number. Both numbering methods count up from the last number the presenter returns and
 * save the final value back, so the next call continues the sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class ChoosePrinterAndTmpView : DevExpress.XtraEditors.XtraUserControl
    {
        public ChoosePrinterAndTmpView()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Must be set before InitialView, either numbering method or the settings button is used,
        /// since all of them call it without a null check.
        /// </summary>
        public IChoosePrinterAndTmpPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string Printer
        {
            // Returns the combo box text, which is the selected printer name or whatever was typed
            // into the box.
            get { return cmbPrinter.Text; }
        }

        /// <summary>
        /// 打印模板名称
        /// </summary>
        public string InvoiceTmp
        {
            get
            {
                return cmbInvoiceTmp.Text;
            }
        }

        /// <summary>
        /// 打印模板Id
        /// </summary>
        public int InvoiceTmpId
        {
            // SelectedValue is the bound template's Id because ValueMember is "Id" (set in
            // InitialView); DataConvert turns the object into an int.
            get { return DataConvert.ToInt(cmbInvoiceTmp.SelectedValue); }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 初始化页面加载数据
        /// </summary>
        public void InitialView(Bill_printSet printSet)
        {
            IList<string> printers = Presenter.GetPrinters();
            // A null printer list returns before the template list is bound, so the template combo
            // stays empty.
            if (printers == null)
            {
                return;
            }

            cmbPrinter.Items.Clear();
            foreach (string printer in printers)
            {
                cmbPrinter.Items.Add(printer);
            }

            if (printSet != null)
            {
                // The saved printer is used only if it is still in the installed list; otherwise
                // the first printer is selected.
                if (!string.IsNullOrEmpty(printSet.Invoicetmpprinter) && printers.IndexOf(printSet.Invoicetmpprinter) >= 0)
                {
                    cmbPrinter.Text = printSet.Invoicetmpprinter;
                }
                else
                {
                    try
                    {
                        // With no printers the list is empty and setting index 0 throws, so the
                        // error is caught and logged instead of stopping the load.
                        cmbPrinter.SelectedIndex = 0;
                    }
                    catch
                    {
                        Renrafen.CommonUtil.Log.WriteLog("请检查打印机是否开启。");
                    }
                }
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


            IList<Sys_invoiceTmp> lstInvoiceTmp = Presenter.GetAllSysInvoiceTmp();
            if (lstInvoiceTmp == null)
            {
                return;
            }
            // The members must be set before DataSource so items show tmpName and SelectedValue
            // returns Id.
            cmbInvoiceTmp.DisplayMember = "tmpName";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = lstInvoiceTmp;
            if (lstInvoiceTmp.Count == 0)
            {
                return;
            }

            if (printSet != null)
            {
                // The first template is picked first, so a saved default missing from the list
                // falls back to it. An empty template list returns before this line.
                cmbInvoiceTmp.SelectedIndex = 0;
                foreach (Sys_invoiceTmp item in lstInvoiceTmp)
                {
                    // The Ids are scanned first so that SelectedValue is only set to an Id that
                    // exists in the bound list.
                    if (item.Id == printSet.Defaultinvoicetmpid)
                    {
                        cmbInvoiceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                        break;
                    }
                }
            }
            else
            {
                cmbInvoiceTmp.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 拆分订单物流编码
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> dicOrders = new Dictionary<string, IList<Bill_order>>();

            long lPrintNo = 0;
            // The last number is stored as text. For example, "000000041" becomes 41, and the
            // first order then gets 42.
            lPrintNo = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());

            foreach (var item in listOrder)
            {
                lPrintNo += 1;
                // The d9 format pads to nine digits, so 42 is stored on the order as "000000042".
                item.Deliveryprintno = string.Format("{0:d9}", lPrintNo);
                // The dictionary key is the unpadded number ("42"), not the padded string written
                // to the order.
                dicOrders[lPrintNo.ToString()] = new List<Bill_order>() { item };
            }

            string sPrintNo = string.Format("{0:d9}", lPrintNo);
            // The highest number used is saved for the next run. With an empty list, the number
            // read is saved back unchanged.
            Presenter.SaveLastDeliverPrintNo(sPrintNo);

            return dicOrders;
        }

        /// <summary>
        /// 合并订单物流编码
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> orders)
        {
            if (orders == null)
            {
                return null;
            }

            Dictionary<string, IList<Bill_order>> dicOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listNoPrint = new List<Bill_order>();

            //已发货物流单默认不合并
            foreach (var item in orders)
            {
                // Only orders that have a print number and are flagged as printed keep it. Orders
                // sharing that number are grouped under the padded number as the key.
                if (!string.IsNullOrEmpty(item.Deliveryprintno) && item.Isdeliveryprinted == 1)//已发货打印
                {
                    if (dicOrders.ContainsKey(item.Deliveryprintno))
                    {
                        dicOrders[item.Deliveryprintno].Add(item);
                    }
                    else
                    {
                        dicOrders[item.Deliveryprintno] = new List<Bill_order>() { item };
                    }
                }
                else
                {
                    listNoPrint.Add(item);
                }
            }

            //合并物流单
            var dicSame = UniteOrder(listNoPrint);

            long lPrintNo = 0;
            lPrintNo = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            // Each group of unprinted orders takes the next number, and every order in the group
            // is given it, so merged orders print under one number.
            foreach (string pre in dicSame.Keys)
            {
                lPrintNo += 1;
                var list = dicSame[pre];
                foreach (var item in list)
                {
                    item.Deliveryprintno = string.Format("{0:d9}", lPrintNo);
                }
                // New groups are keyed by the unpadded number, while groups that were already
                // printed keep their padded key.
                dicOrders[lPrintNo.ToString()] = list;
            }

            string sPrintNo = string.Format("{0:d9}", lPrintNo);
            Presenter.SaveLastDeliverPrintNo(sPrintNo);

            return dicOrders;
        }

        /// <summary>
        /// 合并同类物流单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        private Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dicSame = new Dictionary<string, List<Bill_order>>();
            string phone;
            foreach (Bill_order model in listOrder)
            {
                //合并规则：店铺、收货人手机、收货区域、详细地址相同即可进行合并；手机为空，以固机为空
                phone = !string.IsNullOrEmpty(model.Receivermobile) ? model.Receivermobile : model.Receiverphone;
                // The merge key joins shop, phone, district and address with underscores. For
                // example, shop 3, an empty mobile and landline "021-1234", district 310101 and "X
                // Road 1" give "3_021-1234_310101_X Road 1".
                if (dicSame.ContainsKey(model.Shopid + "_"
                                        + phone + "_"
                                        + model.Receiverdistrictid + "_"
                                        + model.Receiverstreetaddress))
                {
                    dicSame[model.Shopid + "_"
                                + phone + "_"
                                + model.Receiverdistrictid + "_"
                                + model.Receiverstreetaddress].Add(model);
                }
                else
                {
                    dicSame[model.Shopid + "_"
                                        + phone + "_"
                                        + model.Receiverdistrictid + "_"
                                        + model.Receiverstreetaddress]
                                                  = new List<Bill_order>() { model };
                }
            }
            return dicSame;
        }

        #endregion

        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            // The combo text is checked rather than the selection, so typed text also passes this
            // check.
            if (string.IsNullOrEmpty(cmbInvoiceTmp.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择发货单模板", "操作提示");
                return;
            }

            // The template file is named after the displayed template name, trimmed, with a .grf
            // extension, under Tool\ORDERCOMMON\Report in the application directory.
            string fileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + cmbInvoiceTmp.Text.Trim() + ".grf";
            if (!File.Exists(fileName))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("加载模板失败", "操作提示");
                return;
            }

            // Only an existing file path reaches the presenter's settings view.
            Presenter.ShowDeleverBillSetCntView(fileName);
        }
    }
}
