/*
 * A dialog for printing courier waybills for a set of orders. InitalView fills the grid, the
 * printer list and the carrier template list, and restores the last choices from the print
 * settings and the user config. Print checks a condition through the presenter before handing the
 * order list over for printing. AutoSaveLogisticCompany gives unprinted orders new nine-digit
 * delivery print numbers, groups the orders by that number, and stores the chosen printer,
 * template and offsets for the next session. InitalOrder must run before the template lookup,
 * because it sets the site name that picks the template list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.XPOrderPrint.Common;


namespace jalrero.XPOrderPrint.View
{
    /// <summary>
    /// 单个打印的界面
    /// </summary>
    public partial class SinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The orders last shown by InitalOrder; Print sends this list. An empty or null input to
        /// InitalOrder leaves the previous value in place.
        /// </summary>
        IList<Bill_order> _billOrderList = null;
        private Sys_shipTemplate _currentShipTemplate;
        /// <summary>
        /// Loaded in InitalView, then updated and saved in AutoSaveLogisticCompany; it stays null
        /// until InitalView has run.
        /// </summary>
        private Bill_printSet _printSet = null;

        public SinglePrintView()
        {
            // The icon is set before InitializeComponent builds the controls.
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        public IOrdersPrintPresenter Presenter { get; set; }
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;

        public Sys_shipTemplate CurrentShipTemplate
        {
            get { return _currentShipTemplate; }
            set { _currentShipTemplate = value; }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="billOrderList">订单集合</param>
        public void InitalView(IList<Bill_order> billOrderList)
        {
            // This runs first because it sets _siteName, which the template lookup below depends
            // on.
            InitalOrder(billOrderList);

            //打印机列表
            IList<string> printerList = Presenter.GetPrinter();
            foreach (var item in printerList)
            {
                this.cmbPrinter.Items.Add(item);
            }
            //打印机的默认选择项
            Bill_printSet set = Presenter.GetPrintSet();
            _printSet = set;
            // The saved printer is preselected only when the multi-printer option is off;
            // otherwise the user picks one.
            if (!set.Usemultiprinter)
            {
                this.cmbPrinter.Text = set.Logisticsprinters;
            }

            //电子面单模板的载入
            string lastShip = ToolServer.ConfigData.GetUserConfig("AppConfig", "XPDefaultShip", "XPDefaultShipValue", "");
            // _siteName holds the OrderVer of the last order whose shop was found, so with mixed
            // shops the last such order decides the template list.
            var siteCode = ShipData.GetCodeBySiteName(_siteName);
            IList<Bean> tmpList = ShipData.TemplateList(siteCode);
            cmbShip.DataSource = tmpList;
            cmbShip.DisplayMember = "Name";
            cmbShip.ValueMember = "Value";
            // Without a saved template the first entry is selected; a saved value is matched
            // against ValueMember.
            if (string.IsNullOrEmpty(lastShip))
            {
                cmbShip.SelectedIndex = 0;

            }
            else
            {
                cmbShip.SelectedValue = lastShip;
            }

        }
        /// <summary>
        /// 初始化订单信息
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitalOrder(IList<Bill_order> billOrderList)
        {
            // Rows are cleared before the empty check, so an empty or null call blanks the grid.
            this.dgvPrintInfo.Rows.Clear();

            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }

            _billOrderList = billOrderList;
            if (billOrderList == null)
            {
                return;
            }

            foreach (var item in billOrderList)
            {
                int rowIndex = dgvPrintInfo.Rows.Add();
                var dr = dgvPrintInfo.Rows[rowIndex];
                // The hidden Id column keeps each row linked to its order.
                dr.Cells["Id"].Value = item.Id;
                // Left blank here and numbered by SortGridRowHeaderIndex once all rows exist.
                dr.Cells["sort"].Value = "";

                Sys_shop shop = Presenter.GetShopById(item.Shopid);
                if (shop != null)
                {
                    // Overwritten for every order whose shop resolves, so the last one wins.
                    this._siteName =shop.OrderVer;
                    dr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dr.Cells["shop"].Value = shop.Name;
                }
                dr.Cells["orderCode"].Value = item.Ordercode;
                dr.Cells["productName"].Value = item.Productname;
                dr.Cells["logisticsCompany"].Value = item.Logisticscompany;
                dr.Cells["logisticsNo"].Value = item.Logisticsno;
            }

            SortGridRowHeaderIndex(dgvPrintInfo);
        }

        /// <summary>
        /// Numbers only visible rows, starting from 1; with rows visible, hidden, visible the
        /// numbers are "1", unchanged, "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int sortIndex = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = sortIndex.ToString();
                        sortIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// isPrint is true for the print button and false for the preview button.
        /// </summary>
        public void Print(bool isPrint)
        {
            bool isExit = this.Presenter.CheckIsExit();
            if (!isExit)
            {
                // When the presenter check fails, printing stops; OK only opens the install page
                // in the default browser.
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装菜鸟组件请先启动，如果未安装菜鸟组件请点击确定安装，否则无法使用", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
                return;
            }

            // The second argument is !isPrint, so the preview button passes true and the print
            // button passes false.
            Presenter.XPWaybillPrint(_billOrderList, !isPrint, true,45);
            if (isPrint)
            {
                // Only a real print closes the dialog; a preview leaves it open for more changes.
                this.Close();
            }
        }

        /// <summary>
        /// 自动保存单号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite)
        {
            //根据不同的物流公司分离各订单 Key物流簐属名称 _orList物流簐属订单集合
            Dictionary<string, IList<Bill_order>> _luniqueLogistNoOrList = new Dictionary<string, IList<Bill_order>>();
            // Each order is stamped with the selected printer text and indexed by Id; a repeated
            // Id makes Dictionary.Add throw.
            _luniqueLogistNoOrList.Clear();

            Dictionary<int, Bill_order> _dicOrder = new Dictionary<int, Bill_order>();
            foreach (Bill_order item in listOrder)
            {
                item.Logisticsprinter = this.cmbPrinter.Text;// 记录打印信息
                _dicOrder.Add(item.Id, item);
            }

            //相同发货联号的运单 Key发货联号号 _orList订单集合
            _luniqueLogistNoOrList = SeperateOrderLogisticNo(listOrder);
            // Delivery print numbers set by SeperateOrderLogisticNo are written back onto the
            // indexed orders.
            foreach (string itemKey in _luniqueLogistNoOrList.Keys)
            {
                IList<Bill_order> _orList = _luniqueLogistNoOrList[itemKey];
                foreach (Bill_order item in _orList)
                {
                    if (_dicOrder.ContainsKey(item.Id))
                    {
                        _dicOrder[item.Id].Deliveryprintno = item.Deliveryprintno;
                    }
                }
            }

            foreach (Bill_order item in listOrder)
            {
                if (_dicOrder.ContainsKey(item.Id))
                {
                    _dicOrder[item.Id].Logisticsno = item.Logisticsno;
                }
            }

            //根据订单来处理物流公司
            _luniqueLogistNoOrList.Clear();
            // The orders are regrouped by their final Deliveryprintno, so orders that already
            // share a printed number end up in one group.
            foreach (int itemKey in _dicOrder.Keys)
            {
                Bill_order _bl_order = _dicOrder[itemKey];
                if (_luniqueLogistNoOrList.ContainsKey(_bl_order.Deliveryprintno))
                {
                    _luniqueLogistNoOrList[_bl_order.Deliveryprintno].Add(_bl_order);
                }
                else
                {
                    _luniqueLogistNoOrList[_bl_order.Deliveryprintno] = new List<Bill_order>() { _bl_order };
                }
            }

            //保存用户所能识别的参数
            if (_printSet != null)
            {
                // The printer is saved through the presenter, and the template choice goes to the
                // user config read by InitalView.
                this._printSet.Logisticsprinters = cmbPrinter.Text;
                if (cmbShip.SelectedValue != null)
                {
                    string ShipId = cmbShip.SelectedValue.ToString();
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "XPDefaultShip", "XPDefaultShipValue", ShipId);
                }
                this.Presenter.SavePrinterAndTmp(_printSet);
            }

            // The offsets are parsed with DataConvert.ToInt and stored as whole numbers.
            int _leftSet = DataConvert.ToInt(txtLR.Text);
            int _topSet = DataConvert.ToInt(txtTB.Text);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "XPLeftOffSet", "XPLeftOffSetValue", _leftSet.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "XPTopOffSet", "XPTopOffSetValue", _topSet.ToString());

            return _luniqueLogistNoOrList;
        }

        private string _siteName = string.Empty;

        /// <summary>
        /// 分离订单的物流单号
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // Orders that already have a delivery print number and are marked printed
            // (Isdeliveryprinted == 1) keep that number and are grouped by it. All other orders
            // have their number cleared and each gets a new one.
            Dictionary<string, IList<Bill_order>> _uniqueDelivery = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> _listNoPring = new List<Bill_order>();
            foreach (Bill_order item in listOrder)
            {
                if (!string.IsNullOrEmpty(item.Deliveryprintno) && item.Isdeliveryprinted == 1)
                {
                    if (_uniqueDelivery.ContainsKey(item.Deliveryprintno))
                    {
                        _uniqueDelivery[item.Deliveryprintno].Add(item);
                    }
                    else
                    {
                        _uniqueDelivery[item.Deliveryprintno] = new List<Bill_order>() { item };
                    }
                }
                else
                {
                    item.Deliveryprintno = string.Empty;
                    _listNoPring.Add(item);
                }
            }

            //分配新的批次号
            long _startNo = 0;
            // The counter holds the last number handed out, so the new ones start one above it.
            _startNo = DataConvert.ToLong(Presenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));

            foreach (Bill_order item in _listNoPring)
            {
                _startNo += 1;
                // Zero-padded to nine digits: with a stored counter of "000000041", two unprinted
                // orders get "000000042" and "000000043", and "000000043" is saved. The group key
                // uses the unpadded value, for example "42".
                item.Deliveryprintno = string.Format("{0:d9}", _startNo);
                _uniqueDelivery[_startNo.ToString()] = new List<Bill_order>() { item };
            }
            string nextdeliveryno = string.Format("{0:d9}", _startNo);
            // Saved even when no number was handed out, in which case the value stays the same.
            Presenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", nextdeliveryno);
            return _uniqueDelivery;
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

      

        private void btnSetContent_Click(object sender, EventArgs e)
        {
            SetPrintContentView setContent = new SetPrintContentView();
            // The dialog is shown modeless and loaded with the stored print content string.
            string printcontent = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "XPPrint", "");
            setContent.InitalView(printcontent);
            setContent.Show();
        }
    }
}
