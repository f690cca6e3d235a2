/*
 * Lets the user pick a printer and a delivery-note template, and assigns sequential nine-digit
 * delivery print numbers to orders. Presenter must be set before InitialView runs, since
 * InitialView loads both lists from it. Both numbering methods read the last stored number from
 * the presenter, add one per group, write the padded value into each order's Deliveryprintno, and
 * save the final value back so the next call continues the sequence. SeperateOrderLogisticNo gives
 * every order its own number. UniteOrderLogisticNo keeps already printed orders under their
 * existing number and numbers the rest by groups of matching receiver.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BBOrderPrint.DbEntity;

namespace jalrero.BBOrderPrint.View
{
    public partial class ChoosePrinterAndTmpView : DevExpress.XtraEditors.XtraUserControl
    {
        public ChoosePrinterAndTmpView()
        {
            InitializeComponent();
        }

        public IChoosePrinterAndTmpPresenter Presenter { get; set; }

        public string Printer
        {
            get
            {
                return cmbPrinter.Text;
            }
        }

        public string InvoiceTmp
        {
            get
            {
                return cmbInvoiceTmp.Text;
            }
        }

        public int InvoiceTmpId
        {
            get
            {
                // SelectedValue is the Id of the bound Sys_invoiceTmp, because InitialView sets
                // ValueMember to "Id".
                return DataConvert.ToInt(cmbInvoiceTmp.SelectedValue);
            }
        }

        /// <summary>
        /// 初始化View
        /// </summary>
        /// <param name="printSet"></param>
        public void InitialView(Bill_printSet printSet)
        {
            //初始化打印机
            IList<string> printers = Presenter.GetPrinters();
            // A null printer list returns before the template list is loaded, so both combo boxes
            // keep their previous contents.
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
                // The saved printer is restored only if it is still in the current list; otherwise
                // the first printer is chosen.
                if (!string.IsNullOrEmpty(printSet.Invoicetmpprinter) && printers.IndexOf(printSet.Invoicetmpprinter) >= 0)
                {
                    cmbPrinter.Text = printSet.Invoicetmpprinter;
                }
                else
                {
                    try
                    {
                        // Setting SelectedIndex to 0 on an empty list throws
                        // ArgumentOutOfRangeException, so having no printers only writes a log
                        // entry.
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

            //初始化模板
            IList<Sys_invoiceTmp> tmps = Presenter.GetAllSysInvoiceTmp();
            if (tmps == null)
            {
                return;
            }
            // DisplayMember and ValueMember are set before DataSource so the binding uses them as
            // soon as the list is attached.
            cmbInvoiceTmp.DisplayMember = "tmpName";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = tmps;
            if (tmps.Count == 0)
            {
                return;
            }
            if (printSet != null)
            {
                // Selecting the first template first leaves it as the fallback when no template
                // matches Defaultinvoicetmpid.
                cmbInvoiceTmp.SelectedIndex = 0;
                foreach (var t in tmps)
                {
                    if (t.Id == printSet.Defaultinvoicetmpid)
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
        /// 每个订单分开算物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> listPrintedOrder = new Dictionary<string, IList<Bill_order>>();

            //更新LastNumber
            long lastDeliverPrintNo = 0;
            lastDeliverPrintNo = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            
            foreach (Bill_order bill_order in listOrder)
            {
                // Example: if the stored number is "000000041" and there are two orders, they get
                // "000000042" and "000000043", the keys are "42" and "43", and "000000043" is
                // saved.
                lastDeliverPrintNo++;

                //给对象赋物流单号
                bill_order.Deliveryprintno = String.Format("{0:d9}", lastDeliverPrintNo);

                //添加物流单号和订单的键值对
                listPrintedOrder[lastDeliverPrintNo.ToString()] = new List<Bill_order> { bill_order };
            }
            // With no orders the number is not incremented, so the same value is saved back.
            string _lastDeliverPrintNo = String.Format("{0:d9}", lastDeliverPrintNo);
            //更新LastNumber
            Presenter.SaveLastDeliverPrintNo(_lastDeliverPrintNo);
            return listPrintedOrder;
        }

        /// <summary>
        /// 合并订单并分配物流单号
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> orders)
        {
            // A null list returns null before the stored number is read or saved.
            if (orders == null)
            {
                return null;
            }
            Dictionary<string, IList<Bill_order>> listPrintedOrder = new Dictionary<string, IList<Bill_order>>();

            //将集合分开
            List<Bill_order> listNeedPrintOrder = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                //如果之前发货过
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (listPrintedOrder.ContainsKey(order.Deliveryprintno))
                    {
                        listPrintedOrder[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        listPrintedOrder[order.Deliveryprintno] = new List<Bill_order> { order };
                    }
                }
                else
                {
                    listNeedPrintOrder.Add(order);
                }
            }

            //合并订单
            Dictionary<string, List<Bill_order>> dicSameOrderInfo = UniteOrder(listNeedPrintOrder);

            //更新LastNumber
            long lastDeliverPrintNo = 0;
            lastDeliverPrintNo = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            // Each group of matching orders uses one number, so three orders to the same receiver
            // advance the counter by one.
            foreach (var info in dicSameOrderInfo.Keys)
            {
                lastDeliverPrintNo++;
                List<Bill_order> list = dicSameOrderInfo[info];

                //更新物流单号给订单类
                foreach (Bill_order order in list)
                {
                    order.Deliveryprintno = String.Format("{0:d9}", lastDeliverPrintNo);
                }
                // The key is the unpadded number, such as "42", while the orders carry
                // "000000042".
                listPrintedOrder[lastDeliverPrintNo.ToString()] = list;
            }
            string _lastDeliverPrintNo = String.Format("{0:d9}", lastDeliverPrintNo);
            //保存到本地
            Presenter.SaveLastDeliverPrintNo(_lastDeliverPrintNo);
            return listPrintedOrder;
        }

        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            //变量说明
            //ReceiverMobile 收件人手机号
            //receiverPhone 收件人固定电话号
            Dictionary<string, List<Bill_order>> dicSameOrderInfo = new Dictionary<string, List<Bill_order>>();

            foreach (Bill_order order in listOrder)
            {
                // The mobile number is preferred and the landline is used only when the mobile is
                // empty.
                string phone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                // Orders are merged only when shop, phone, district and street address all match
                // exactly as strings; the same address written differently gives a separate group.
                if (dicSameOrderInfo.ContainsKey(order.Shopid + "_" + phone + "_" + order.Receiverdistrictid + "_" + order.Receiverstreetaddress))
                {
                    dicSameOrderInfo[order.Shopid + "_" + phone + "_" + order.Receiverdistrictid + "_" + order.Receiverstreetaddress].Add(order);
                }
                else
                {
                    dicSameOrderInfo[order.Shopid + "_" + phone + "_" + order.Receiverdistrictid + "_" + order.Receiverstreetaddress] = new List<Bill_order> { order };
                }
            }
            return dicSameOrderInfo;
        }

        /// <summary>
        /// 设置发货打印效果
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
            // The template file is looked up as Tool\ORDERCOMMON\Report\<trimmed template
            // name>.grf under the application directory, so the template name must match the file
            // name.
            string strInvoiceTmpPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + cmbInvoiceTmp.Text.Trim() + ".grf";
            if (!System.IO.File.Exists(strInvoiceTmpPath))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("加载模板失败", "操作提示");
                return;
            }
            Presenter.ShowDeleverBillSetCntView(strInvoiceTmpPath);
        }
    }
}
