/*
 * Shows a list of orders in a checkbox grid, lets the user assign a printer and print template to
 * each order through the presenter, and then sends the orders off for printing or print preview.
 * The order object stored in each row's Tag drives every print decision; the cells only display it
 * and are rewritten whenever the presenter returns fresh data. Presenter must be assigned before
 * InitView is called, because filling the grid already asks it for shop data. Both print buttons
 * first scan the templates and may check the electronic-waybill print component before handing
 * grouped orders to the presenter.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class LogisticsPluralityPrintView : XtraForm
    {
        /// <summary>
        /// Set only when InitView receives a non-empty list, so an empty or null call leaves the
        /// previous value (initially null); it is handed back unchanged when switching to the
        /// single-printer mode.
        /// </summary>
        private IList<Bill_order> _billOrderList; 
        public LogisticsPluralityPrintView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Every data lookup, settings dialog and print call in this form goes through this
        /// presenter, so it must be set before InitView or any button is used.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }
        /// <summary>
        /// 初始化View
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // The checkbox column is added and the rows are cleared before the empty-list check,
            // so a null or empty list still leaves an empty grid on screen.
            this.dgvPrintInfo.AddCheckBoxColumn();
            this.dgvPrintInfo.CheckBoxColumnVisible = true;
            this.dgvPrintInfo.Rows.Clear();
            if (billOrderList==null||billOrderList.Count<=0)
            {
                return;
            }
            _billOrderList = billOrderList;

            // One row is added per order, in list order, and the order itself goes into the row
            // Tag at the end of each pass.
            foreach (var billOrder in billOrderList)
            {
                int index = this.dgvPrintInfo.Rows.Add();
                var dgvr = this.dgvPrintInfo.Rows[index];
                dgvr.Cells["Id"].Value=billOrder.Id;
                // When the shop is not found, the platform image and shop name cells stay empty
                // and the rest of the row is still filled.
                Sys_shop shop = Presenter.GetShopById(billOrder.Shopid);
                if (shop!=null)
                {
                    dgvr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dgvr.Cells["shop"].Value = shop.Name;
                }
                dgvr.Cells["orderCode"].Value = billOrder.Ordercode;
                dgvr.Cells["productName"].Value = billOrder.Productname;
                dgvr.Cells["buyerNick"].Value = billOrder.Buyernick;
                dgvr.Cells["printer"].Value = billOrder.Logisticsprinter;
                dgvr.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                dgvr.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                dgvr.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                
                // Only a value of exactly 1 shows as printed; 0 or any other value shows as not
                // printed.
                dgvr.Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
                dgvr.Cells["SetPrint"].Value = "设置打印信息";
                dgvr.Tag = billOrder;
                // Row header numbers are rebuilt after every added row, so the numbering always
                // matches the rows added so far.
                this.dgvPrintInfo.SortRowHeaderIndex();
            }
        }


        /// <summary>
        /// 刷新选中行的打印信息
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Only selected rows are updated: each selected row is compared by Id with every order
            // in every group, so the work is selected rows times total orders, and if an order
            // appears in two groups the later match wins.
            foreach (DataGridViewRow dgvr in dgvPrintInfo.SelectedRows)
            {
                foreach (var printName in dicPrintNoAndOrderList.Keys)
                {
                   
                    foreach (var order in dicPrintNoAndOrderList[printName])
                    {
                        if (DataConvert.ToInt(dgvr.Cells["id"].Value) == order.Id)
                        {
                            dgvr.Cells["printer"].Value = order.Logisticsprinter;
                            dgvr.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                            dgvr.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            dgvr.Cells["logisticsNo"].Value = order.Logisticsno;
                            dgvr.Cells["Logisticsprinttmpid"].Value = order.Logisticsprinttmpid;
                            // Replacing the Tag matters more than the cells, because Check and
                            // both grouping methods read the order from the Tag, not from the
                            // cells.
                            dgvr.Tag = order;
                        }
                    
                    }
                }


            }
        }


        /// <summary>
        /// Gives the presenter access to the embedded seller chooser; Check later relies on the
        /// presenter's CheckSaler, which may read it.
        /// </summary>
        public XtraUserControl ChooseSalerView1 
        {
            get { return chooseSalerView2; }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 设置打印信息
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            //选择的快递单
            IList<Bill_order> lstDeliveryProductView = new List<Bill_order>();
            // Rows are collected in grid order from the row selection, not from the checkbox
            // column.
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                if (dgvPrintInfo.Rows[i].Selected)
                {
                    Bill_order orders = dgvPrintInfo.Rows[i].Tag as Bill_order;
                    lstDeliveryProductView.Add(orders);
                }
            }
            // With no selected rows a message is shown and the settings dialog never opens.
            if (lstDeliveryProductView.Count <= 0)
            {
                MessageBox.Show("请选择想要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // After this call returns, the orders are read back by order code so the grid reflects
            // whatever the settings dialog stored.
            Presenter.StartLogisticsPrintSetView(lstDeliveryProductView);
            IList<string> ordercodelist = new List<string>();
            foreach (var item in lstDeliveryProductView)
            {
                ordercodelist.Add(item.Ordercode);
            }
            if (ordercodelist != null && ordercodelist.Count > 0)
            {
                IList<Bill_order> listloginfo = Presenter.GetOrderListByOrderCodes(ordercodelist);
                // For each row, the Id cell is matched against the reloaded orders; only company,
                // waybill number and Tag are refreshed here, while the printer cell keeps its old
                // text even though the Tag carries the reloaded printer.
                for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
                {
                    foreach (Bill_order order in listloginfo)
                    {
                        int orderid = DataConvert.ToInt(dgvPrintInfo.Rows[i].Cells["Id"].Value);
                        if (orderid == order.Id)
                        {

                            this.dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            this.dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            this.dgvPrintInfo.Rows[i].Tag = order;
                        }

                    }
                }
            }
          
        }

        /// <summary>
        /// 立即打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            bool isDzmd = false;
            bool isCaiNiaoPrint = false;

            // The scan stops the whole print with a message at the first row whose template name
            // is empty, and stops early at the first row whose template name contains the
            // e-waybill marker; rows after that row are not scanned.
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;

                if (string.IsNullOrEmpty(order.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("请先设置打印信息！", "提示", MessageBoxButtons.OK);
                    return;
                }
                
                if (order.Logisticsprinttmpname.Contains("电子面单"))
                {
                    isDzmd = true;
                    break;
                }
            } 

            #region 是否启用菜鸟模版打印

            //是否启用菜鸟模版
            string strIsCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint","");
            // Only the exact string "true" enables this; a missing setting returns the empty
            // default and leaves it off.
            if (strIsCaiNiaoPrint == "true")
            {
                isCaiNiaoPrint = true;
            }
            
            // The component check runs only when at least one scanned row uses an e-waybill
            // template and the setting is on; otherwise the flow goes straight to validation.
            if (isDzmd)
            {
                if (isCaiNiaoPrint)
                {

                    // The default of "true" means a missing setting takes the first branch, which
                    // asks the presenter whether the component is available.
                    string UseYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
                    if (UseYunCaiNiao == "true")
                    {
                        bool isExist = this.Presenter.CheckIsExit();
                        if (isExist == false)
                        {
                            // Both answers end the print; OK also opens the component download
                            // page in the default browser first.
                            DialogResult res=XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                            if (res == DialogResult.OK)
                            {
                                UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                            }
                            return;
                        }
                    }
                    else
                    {
                        // In this branch availability is decided by whether a COM class is
                        // registered under this registry key.
                        string subKey = @"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32";
                        bool isExist = ComRegisterState.GetComRegisterState(subKey);
                        if (isExist == false)
                        {
                            DialogResult res = XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                            if (res == DialogResult.OK)
                            {
                                UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                            }
                            return;
                        }


                    }

               
                }
                
            }
            #endregion 
            // An empty result from Check means every row has a print number and printer and the
            // seller check passed; only then are the orders grouped, printed and the form closed.
            if (string.IsNullOrEmpty(Check()))
            {
                // Orders are grouped first by printer name and then by print number, for example
                // rows on printer P1 with numbers A and B and a row on P2 with number A give
                // {P1:{A:[..],B:[..]}, P2:{A:[..]}}.
                Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrintNameAndSinglePrintInfo = GetPrintNameAndSinglePrintInfo();
                Presenter.LogisticsPluralityPrinted(dicPrintNameAndSinglePrintInfo);
                Close();
            }
            else
            {
                MessageBox.Show(Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        private void btnPrintView_Click(object sender, EventArgs e)
        {
            // Preview repeats the template scan, but here the component check happens only after
            // Check succeeds, and each path that finds the component available previews and
            // returns.
            bool isDzmd = false;
            bool isCaiNiaoPrint = false;

            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;

                if (string.IsNullOrEmpty(order.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("请先设置打印信息！", "提示", MessageBoxButtons.OK);
                    return;
                }
                
                if (order.Logisticsprinttmpname.Contains("电子面单"))
                {
                    isDzmd = true;
                    break;
                }
            }

            #region 是否启用菜鸟模版打印

            //是否启用菜鸟模版
            string strIsCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint","");
            if (strIsCaiNiaoPrint == "true")
            {
                isCaiNiaoPrint = true;
            }
            #endregion 
            if (string.IsNullOrEmpty(Check()))
            {
                // Preview groups by print number only, ignoring the printer, so rows with numbers
                // A, B, A give {A:[row1,row3], B:[row2]}.
                Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = GetPrintNoAndOrderList();
                if (isDzmd)
                {
                    if (isCaiNiaoPrint != false)
                    {
                        string UseYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
                        if (UseYunCaiNiao == "true")
                        {
                            bool isExist = this.Presenter.CheckIsExit();
                            if (isExist == false)
                            {
                                // If the user cancels here, the handler ends with no preview and
                                // no further message; OK opens the download page instead.
                                DialogResult res = XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                                if (res == DialogResult.OK)
                                {
                                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                    return;
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPluralityPrintedView(dicPrintNoAndOrderList);
                                return;
                            }
                        }
                        else
                        {
                            string subKey = @"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32";
                            bool isExist = ComRegisterState.GetComRegisterState(subKey);
                            if (isExist == false)
                            {
                                // As above, Cancel ends the handler without a preview and OK only
                                // opens the download page.
                                DialogResult res = XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                                if (res == DialogResult.OK)
                                {
                                    UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                                    return;
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPluralityPrintedView(dicPrintNoAndOrderList);
                                return;
                            }

                        }
                      
                    }
                    else
                    {
                        // With the component setting off, e-waybill orders are previewed without
                        // any component check.
                        Presenter.LogisticsPluralityPrintedView(dicPrintNoAndOrderList);
                        return;
                    }
                   
                }
                else
                {
                    Presenter.LogisticsPluralityPrintedView(dicPrintNoAndOrderList);
                    return;
                }

               
            }
            else
            {
                MessageBox.Show(Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 检查打印信息
        /// </summary>
        /// <returns></returns>
        private string Check()
        {
            string strError = string.Empty;
              
            // Every row must have both a print number and a printer in its Tag; the first failing
            // row sets the message and stops the scan.
            foreach (DataGridViewRow dr in this.dgvPrintInfo.Rows)
            {
                Bill_order billOrder = dr.Tag as Bill_order;
                string strPrintNo = billOrder.Deliveryprintno;
                string strLogisticsPrinter = billOrder.Logisticsprinter;
                if (string.IsNullOrEmpty(strPrintNo) || string.IsNullOrEmpty(strLogisticsPrinter))
                {
                    strError = "打印机不能为空，请设置打印信息";
                    break;
                }
            }
            // The seller check result is appended with no separator, so the final message can hold
            // both texts; concatenating a null result leaves the string unchanged.
            strError += Presenter.CheckSaler();
            return strError;
        }
        private Dictionary<string, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            Dictionary<string,IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();

            // List order inside each group follows grid order, because rows are visited from top
            // to bottom.
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string deliveryprintno = order.Deliveryprintno;
                if (!dicPrintNoAndOrderList.ContainsKey(deliveryprintno))
                {
                    dicPrintNoAndOrderList.Add(deliveryprintno, new List<Bill_order>() { order });
                }
                else
                {
                    dicPrintNoAndOrderList[deliveryprintno].Add(order);
                }

            }
            return dicPrintNoAndOrderList;
        }


        /// <summary>
        /// 1key:打印机名称，随意
        /// 2key:打印版式
        /// value：单条打印的订单信息
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {
           
            

            // The outer key is the printer name, the inner key is the print number, and each list
            // holds the orders for that pair in grid order.
            var dicPrintNameAndSinglePrintInfo = new Dictionary<string, Dictionary<string, IList<Bill_order>> >();
            //单台打印机
            Dictionary<string, IList<Bill_order>> dicSingPrint = null;

            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string logisticsprinter = order.Logisticsprinter;
                string deliveryprintno = order.Deliveryprintno;
                //同时多台打印机有：dicPrintNoAndOrderList
                if (dicPrintNameAndSinglePrintInfo.ContainsKey(logisticsprinter))
                {
                    // A known printer reuses its inner dictionary: the order is appended to the
                    // list for its print number, or a new list is started for it.
                    dicSingPrint = dicPrintNameAndSinglePrintInfo[logisticsprinter];
                    if (dicSingPrint.ContainsKey(deliveryprintno))
                    {
                        dicSingPrint[deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicSingPrint[deliveryprintno]=new List<Bill_order>(){order};
                    }
                }
                else
                {
                    // A printer not yet seen gets a new inner dictionary that already holds a
                    // one-order list for this row's print number.
                    dicSingPrint = new Dictionary<string, IList<Bill_order>>();
                    dicSingPrint[deliveryprintno] = new List<Bill_order>() { order };
                    dicPrintNameAndSinglePrintInfo.Add(logisticsprinter, dicSingPrint);    
                }
             


            }
            return dicPrintNameAndSinglePrintInfo;
        }


        /// <summary>
        /// 设置单个订单的打印信息
        /// </summary>
        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the row header or the column header report an index of -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
          
            // Only plain left clicks act, so Shift- and Control-clicks can still be used to extend
            // the selection without opening the settings dialog.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control)
            {
                //设置打印信息

                if (dgvPrintInfo.Columns[e.ColumnIndex].Name == "SetPrint")
                {
                    // Runs the same settings-then-refresh flow as the batch button, but for the
                    // clicked row alone, whether or not it is selected.
                    IList<Bill_order> lstOrder = new List<Bill_order>();
                    
                    DataGridViewRow dgvr = dgvPrintInfo.Rows[e.RowIndex];
                    Bill_order orders = dgvr.Tag as Bill_order;
                    lstOrder.Add(orders);
                    Presenter.StartLogisticsPrintSetView(lstOrder);
                    IList<string> ordercodelist = new List<string>();
                    foreach (var item in lstOrder)
                    {
                        ordercodelist.Add(item.Ordercode);
                    }
                    if (ordercodelist != null && ordercodelist.Count > 0)
                    {
                        // As in the batch flow, every row whose Id matches a reloaded order gets a
                        // new company, waybill number and Tag, while its printer cell is left as
                        // it was.
                        IList<Bill_order> listloginfo = Presenter.GetOrderListByOrderCodes(ordercodelist);
                        for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
                        {
                            foreach (Bill_order order in listloginfo)
                            {
                                int orderid = DataConvert.ToInt(dgvPrintInfo.Rows[i].Cells["Id"].Value);
                                if (orderid == order.Id)
                                {

                                    this.dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                                    this.dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                                    this.dgvPrintInfo.Rows[i].Tag = order;
                                }

                            }
                        }
                    }
                }
              
            
            }
           
        }




      
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)//全选
        {
            // With full-row selection this selects every row, which is what the batch settings
            // button reads.
            dgvPrintInfo.SelectAll();
        }

        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)//反选
        {
            foreach (DataGridViewRow dgvRow in dgvPrintInfo.Rows)
            {
                // Each row's selection is flipped on its own, so selected rows become unselected
                // and the rest become selected.
                dgvRow.Selected = !dgvRow.Selected;
            }
        }

        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)//全不选
        {
            // Clears the row selection through the custom grid's own method.
            dgvPrintInfo.ClearSelect();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first and then hands the presenter the list captured in InitView,
            // not the row Tags, so settings refreshed in this form travel only if the presenter's
            // own lists were updated.
            Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }
    }
}
