/*
 * Lets the user pick a printer and a delivery-note template, and assigns delivery print numbers to
 * orders. InitialView needs Presenter to be set first: it fills the printer list and the template
 * list from the presenter and restores the choices saved in a Bill_printSet. Both numbering
 * methods read the last used number from the presenter and count upward from it. Each writes
 * Deliveryprintno as a nine-digit zero-padded string and saves the final number back, so later
 * calls continue the same sequence. UniteOrderLogisticNo first groups unprinted orders by receiver
 * through UniteOrder, so each group shares one number.
 */
using jalrero.PDDOrderPrint.IPresenter;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.View
{
    public partial class ChoosePrinterAndTmpView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 打印选择及设置用户控件
        /// </summary>
        public ChoosePrinterAndTmpView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打印选择及设置View对应的Presenter
        /// </summary>
        public IChoosePrinterAndTmpPresenter Presenter { get; set; }

        /// <summary>
        /// 打印机
        /// </summary>
        public string Printer
        {
            get
            {
                // Reads Text rather than SelectedItem, so it returns whatever the box shows,
                // including an empty string when nothing is chosen.
                return this.cmbPrinter.Text;
            }
        }
        /// <summary>
        /// 发货单模板名称
        /// </summary>
        public string InvoiceTmp
        {
            get
            {
                return this.cmbInvoiceTmp.Text;
            }
        }
        /// <summary>
        /// 发货单模板ID
        /// </summary>
        public int InvoiceTmpId
        {
            get
            {
                // SelectedValue holds the Id of the bound Sys_invoiceTmp, because InitialView sets
                // ValueMember to "Id".
                return DataConvert.ToInt(this.cmbInvoiceTmp.SelectedValue);
            }
        }

        public void InitialView(Bill_printSet printSet)
        {
            IList<string> printers = Presenter.GetPrinters();
            // A null printer list ends setup here, so the template box is not filled either.
            if (printers == null) return;

            cmbPrinter.Items.Clear();
            foreach (string printer in printers) 
            {
                cmbPrinter.Items.Add(printer);
            }
            if (printSet != null)
            {
                // The saved printer is restored only if it is still in the presenter's list;
                // otherwise the first printer is selected.
                if (!string.IsNullOrEmpty(printSet.Invoicetmpprinter) && printers.IndexOf(printSet.Invoicetmpprinter) >= 0)
                {
                    cmbPrinter.Text = printSet.Invoicetmpprinter;
                }
                else
                {
                    try
                    {
                        // With an empty printer list, index 0 is out of range and throws; the
                        // catch logs a hint and leaves no printer selected.
                        cmbPrinter.SelectedIndex = 0;
                    }
                    catch
                    {
                        Log.WriteLog("请检查打印机是否开启。");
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
                    Log.WriteLog("请检查打印机是否开启。");
                }
            }
                
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> tmps = Presenter.GetAllSysInvoiceTmp();
            if (tmps == null) return;

            // DisplayMember and ValueMember are set before DataSource, so the box binds straight
            // to each template's tmpName and Id.
            cmbInvoiceTmp.DisplayMember = "tmpName";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = tmps;
            if(printSet!=null)
            {
                // Selects the first template up front so it stays chosen when no template matches
                // the saved default; on a match the saved Id replaces it and the method returns.
                if (tmps.Count > 0) cmbInvoiceTmp.SelectedIndex = 0;
                foreach (Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp item in tmps)
                {
                    if (item.Id == printSet.Defaultinvoicetmpid)
                    {
                        this.cmbInvoiceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                        return;
                    }
                }
            }
            else
            {
                if (tmps.Count > 0) cmbInvoiceTmp.SelectedIndex = 0;
            }
        }

        public Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            long orderCount = 0;
            // Numbering starts one past the saved value: with a saved "000000041" and two orders,
            // the orders get "000000042" and "000000043", and "000000043" is saved.
            orderCount = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            foreach (Bill_order order in listOrder)
            {
                orderCount++;
                order.Deliveryprintno = string.Format("{0:d9}", orderCount);
                // Each order gets its own group; the key is the unpadded count, e.g. "42", while
                // Deliveryprintno keeps the padded form.
                dic[orderCount.ToString()] = new List<Bill_order>() { order };
            }
            string lastDeliverPrintNo = string.Format("{0:d9}", orderCount);

            // Runs even for an empty list, in which case the unchanged last number is written
            // back.
            Presenter.SaveLastDeliverPrintNo(lastDeliverPrintNo);
            
            return dic;
        }

        public Dictionary<string,IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> orders)
        {
            // A null input returns null and leaves the saved number untouched.
            if (orders == null) return null;
            Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> noPrintedOrders = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                // Orders already printed with a number keep it and are grouped under that stored
                // padded number; all other orders are numbered anew below.
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (dic.ContainsKey(order.Deliveryprintno))
                    {
                        dic[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dic[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    noPrintedOrders.Add(order);
                }
            }
            // Unprinted orders going to the same receiver are merged, so each merged group uses up
            // one number.
            Dictionary<string, List<Bill_order>> uniteNoDic = UniteOrder(noPrintedOrders);

            long orderCount = 0;
            orderCount = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            foreach (string key in uniteNoDic.Keys)
            {
                // One increment per group, not per order: three orders in two groups after saved
                // "000000010" take "000000011" and "000000012".
                orderCount++;
                List<Bill_order> uniteOrders = uniteNoDic[key];
                foreach (Bill_order order in uniteOrders)
                {
                    
                    order.Deliveryprintno = string.Format("{0:d9}", orderCount);
                }

                // New groups are keyed by the plain count, e.g. "11", unlike the padded keys of
                // already printed groups, so the two kinds never clash.
                dic[orderCount.ToString()] = uniteOrders;
            }
            string lastDeliverPrintNo = string.Format("{0:d9}", orderCount);
            Presenter.SaveLastDeliverPrintNo(lastDeliverPrintNo);

            return dic;
        }

        /// <summary>
        /// 合拼单单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns>返回合并后的单据集合</returns>
        private Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        { 
            Dictionary<string,List<Bill_order>> dic = new Dictionary<string,List<Bill_order>>();
            foreach (var item in listOrder)
            {
                // Falls back to the landline when the mobile is empty, so orders that only have a
                // phone number can still be matched.
                string mobileOrPhone = !string.IsNullOrEmpty(item.Receivermobile) ? item.Receivermobile : item.Receiverphone;
                // Orders merge only when shop id, receiver name, contact number, district id and
                // street address all match exactly, joined by "_"; one differing field starts a
                // new group.
                if (dic.ContainsKey(item.Shopid + "_" + item.Receivername + "_" + mobileOrPhone + "_" + item.Receiverdistrictid+"_"+item.Receiverstreetaddress))
                {
                    dic[item.Shopid + "_" + item.Receivername + "_" + mobileOrPhone + "_" +  item.Receiverdistrictid+"_"+item.Receiverstreetaddress].Add(item);
                }
                else
                {
                    dic[item.Shopid + "_" + item.Receivername + "_" + mobileOrPhone + "_" +  item.Receiverdistrictid + "_" + item.Receiverstreetaddress] = new List<Bill_order>() { item };
                }            
            }
            
            return dic;
        }

        /// <summary>
        /// 发货单模板设置按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            
    
                if (string.IsNullOrEmpty(cmbInvoiceTmp.Text))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择发货单模板", "操作提示");
                    return;
                }
                // The template file is looked up by the displayed name, trimmed, with a .grf
                // extension, under Tool\ORDERCOMMON\Report in the application directory.
                string fileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + cmbInvoiceTmp.Text.Trim() + ".grf";
                if (!System.IO.File.Exists(fileName))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("加载模板失败", "操作提示");
                    return;
                }
                // Only reached when the template file exists, so the presenter always receives the
                // path of an existing file.
                Presenter.ShowDeleverBillSetCntView(fileName);
    
 
        }
    }
}
