using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.Common;

namespace jalrero.JdOrderPrint.View
{
    /// <summary>
    /// 快递打印界面
    /// </summary>
    public class LogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        public jalrero.JdOrderPrint.IPresenter.IOrdersPrintPresenter Presenter { get; set; }

        public jalrero.JdOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get
            {
                return Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<jalrero.JdOrderPrint.IPresenter.IOrderListPresenter>();
            }
        }


        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get
            {
                return this.chooseSalerView1;
            }
        }

        /// <summary>
        /// 物流运单模板、物流运单号 VIEW
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get
            {
                return this.shipTmpAndLogisticNoView1;
            }
        }
        IList<jalrero.JdOrderPrint.DbEntity.Bill_order> _billOrderList = null;

        bool isAllJD = true;

        public LogisticsSinglePrintView()
        {                       
            InitializeComponent();            
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<jalrero.JdOrderPrint.DbEntity.Bill_order> billOrderList)
        {
            isAllJD = true;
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
            foreach (jalrero.JdOrderPrint.DbEntity.Bill_order orderInfo in billOrderList)
            {
                if (orderInfo.Payacounttype != "货到付款" && orderInfo.Payacounttype != "1")
                {
                    isAllJD = false;
                }
                int iIndex = dgvPrintInfo.Rows.Add();
                DataGridViewRow dr = dgvPrintInfo.Rows[iIndex];
                dr.Cells["Id"].Value = orderInfo.Id;
                dr.Cells["sort"].Value = "";
                Renrafen.ToolBox.DbEntity.Sys_shop shopInfo = this.Presenter.GetShopById(orderInfo.Shopid);
                if (shopInfo != null)
                {
                    dr.Cells["Sys"].Value = this.Presenter.GetSysImg(shopInfo.Sysid);
                    dr.Cells["shop"].Value = shopInfo.Name;
                }                
                dr.Cells["orderCode"].Value = orderInfo.Ordercode;
                dr.Cells["productName"].Value = orderInfo.Productname;
                dr.Cells["buyerNick"].Value = orderInfo.Buyernick;
                if (orderInfo.PackageNum == 0)
                {
                    orderInfo.PackageNum = 1;
                }
                dr.Cells["packageCount"].Value = orderInfo.PackageNum;
                dr.Cells["logisticsCompany"].Value = orderInfo.Logisticscompany;
                dr.Cells["logisticsNo"].Value = orderInfo.Logisticsno;
                dr.Cells["isLogisticsPrinted"].Value = orderInfo.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(this.dgvPrintInfo);
            this.chkMergePrint_CheckedChanged(this, new EventArgs());
            this.ckbCheckProvince.Checked = !DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));

            if (isAllJD)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "JDOrder", "isAllJD", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "JDOrder", "isAllJD", "false");
            }
        }

        /// <summary>
        /// 重新排序行标
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int sortNumber = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = sortNumber.ToString();
                        sortNumber++;
                    }
                }
            }
        }


        private String Check()
        {
            StringBuilder sb = new StringBuilder(string.Empty);
            sb.Append(this.Presenter.CheckSaler());
            sb.Append(this.Presenter.CheckShipTmpAndLogisticNo());
            return sb.ToString();
        }

        /// <summary>
        /// 处理修改包裹数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPrintInfo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "packageCount")
            {
                int packageCount = 1;

                if (string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    packageCount = 1;
                    return;
                }

                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\d+$");

                if (!regex.IsMatch(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    packageCount = 1;
                }
                else
                {
                    packageCount = DataConvert.ToInt((dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue));
                }

                IList<jalrero.JdOrderPrint.DbEntity.Bill_order> orderList = (this._billOrderList as List<jalrero.JdOrderPrint.DbEntity.Bill_order>)
                    .FindAll(p =>
                    {
                        return p.Ordercode == DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["orderCode"].Value);
                    });

                if (orderList != null && orderList.Count > 0)
                {
                    foreach (jalrero.JdOrderPrint.DbEntity.Bill_order orderInfo in orderList)
                    {
                        orderInfo.PackageNum = packageCount;
                    }
                }
            }
        }

        /// <summary>
        /// 菜鸟推荐
        /// </summary>
        /// <returns></returns>
        public bool ShowCNRecommend(string toolName)
        {
            bool run = true;

            if (!Presenter.CheckIsExit(toolName))
            {
                run = false;
                if (string.IsNullOrEmpty(toolName) || (toolName == "pddtool"))
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        string pddtoolurl = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");

                        if (string.IsNullOrEmpty(pddtoolurl))
                        {
                            pddtoolurl = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(pddtoolurl);
                    }
                }
                else if (toolName == "jdtool")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装京东打印组件请先启动，如未安装请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("http://prod-oms-app-cprt.jdwl.com/OpenCloudPrint/setup.exe");
                    }
                }
                else
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示",
                            MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            return run;
        }

        public void Print(bool isPrint,bool isOnlyGet)
        {
            String strCheckInfo = Check();

            if (strCheckInfo.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (strCheckInfo.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                if (!string.IsNullOrEmpty(strCheckInfo) && (strCheckInfo.IndexOf("起始运单号不符合快递公司规则") >= 0))
                {
                    strCheckInfo = strCheckInfo + "，您是否要继续打印快递单";
                    if (MessageBox.Show(strCheckInfo, "提示",MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            if (this.ckbCheckProvince.Checked)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }

            string JDCaiNiaoPrintType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");

            string localPrint = Presenter.GetToolName();

            if (JDCaiNiaoPrintType != "ByJdAlpha")
            {
                if (localPrint == "jdtool")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("非无界电子面单不能使用京东打印组件，请先切换组件！");
                    return;
                }
            }

            if (JDCaiNiaoPrintType != "ByJdAlpha" || localPrint != "jdtool")
            {
                Presenter.ShowJDPrintTips();
            }

            if (strCheckInfo.IndexOf("电子面单") >= 0)
            {            
                bool isXjtool = false;
                if (localPrint == "sszgtool")
                {
                    isXjtool = true;
                }
                bool isSFCJ = false;
                if (strCheckInfo.IndexOf("顺丰") >= 0)
                {
                    isSFCJ = true;
                }
                
                if (!isOnlyGet)
                {
                    if (!this.ShowCNRecommend(localPrint))
                    {
                        return; 
                    }
                }

                //网点账号
                bool isWDDZ = false;
                bool isKdn = false;

                string logisticsCompany = string.Empty;

                if (strCheckInfo.IndexOf("网点账号") >= 0 || strCheckInfo.IndexOf("海外G") >= 0)
                {
                    isWDDZ = true;
                    if (strCheckInfo.IndexOf("圆通网点账号") >= 0)
                    {
                        logisticsCompany = "圆通";
                    }                  
                    else if (strCheckInfo.IndexOf("中通网点账号") >= 0)
                    {
                        logisticsCompany = "中通";
                    }                    
                    else if (strCheckInfo.IndexOf("韵达网点账号") >= 0)
                    {
                        logisticsCompany = "韵达";
                    }                                                            
                    else if (strCheckInfo.IndexOf("安能网点账号") >= 0)
                    {
                        logisticsCompany = "安能";
                    }
                    else if (strCheckInfo.IndexOf("顺丰网点账号") >= 0)
                    {
                        logisticsCompany = "顺丰";
                    }
                    if (strCheckInfo.IndexOf("圆通海外G") >= 0)
                    {
                        logisticsCompany = "圆通海外G";
                    }
                }
                else if (strCheckInfo.IndexOf("顺丰") >= 0)
                {
                    if (JDCaiNiaoPrintType == "ByKdn")
                    {
                        isKdn = true;
                    }
                    logisticsCompany = "顺丰";
                }

                if (isWDDZ  || isKdn)
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(logisticsCompany, _billOrderList, this.chkMergePrint.Checked, false, false, false);
                    }
                    else
                    {
                        if (logisticsCompany == "韵达")
                        {
                            ShowMsg("韵达电子面单（网点账号）版无法预览打印，请选择仅获取单号！");
                            return;
                        }
                        else
                        {
                            Presenter.LogisticsPrintedViewDzmd(logisticsCompany, _billOrderList, this.chkMergePrint.Checked, false, !isPrint, true);

                        }
                    }

                }
                else if (strCheckInfo.IndexOf("京东快递") >= 0)
                {
                    this.Presenter.LogisticsPrintedViewJD(_billOrderList, this.chkMergePrint.Checked, false,isXjtool,isPrint);
                }
                else if (JDCaiNiaoPrintType == "ByShop")
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSFCJ, isXjtool, false, false, false, SysHelper.CurrSysId);                      
                    }
                    else
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSFCJ, isXjtool, !isPrint, true, false, SysHelper.CurrSysId);                       
                    }
                }
                else if (JDCaiNiaoPrintType == "ByAccount")
                {
                    if (isOnlyGet)
                    {
                        Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSFCJ, isXjtool, false, false, false, SysHelper.CurrSysId);                        
                    }
                    else
                    {
                        Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSFCJ, isXjtool, !isPrint, true, false, SysHelper.CurrSysId);                       
                    }
                }
                else if (JDCaiNiaoPrintType == "ByJdAlpha")
                {
                    if (isOnlyGet)
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, this.chkMergePrint.Checked, isXjtool, false, false, false, SysHelper.CurrSysId);                        
                    }
                    else
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, this.chkMergePrint.Checked, isXjtool, !isPrint, true, false, SysHelper.CurrSysId);                        
                    }
                }
            }
            else if (isPrint || isOnlyGet)
            {                
                Presenter.LogisticsPrinted(_billOrderList, this.chkMergePrint.Checked);
            }
            else
            {
                this.Presenter.LogisticsPrintedView(_billOrderList, this.chkMergePrint.Checked, false);
            }            
            if (isPrint || isOnlyGet)
            {
                this.Close();
            }
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            Print(false, true);
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false, false);
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true, false);
        }

        /// <summary>
        /// 更新文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            int totalPrintCount = this.Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked)
            {
                this.chkMergePrint.Text = "合并打印(合并后共" + totalPrintCount + "单)";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + totalPrintCount + "单)";
            }
        }

        /// <summary>
        /// 转到新功能：多台打印机同时打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
            this.Presenter.LogisticsChangeView(_billOrderList);
        }

        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：EMS、国通、汇通、快捷、全峰、优速、圆通、宅急送、中通、顺丰、天天、韵达、申通","提示");

        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {

            this.Close();
        }


        /// <summary>
        /// 刷新DataGrid数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<jalrero.JdOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow dr in this.dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (jalrero.JdOrderPrint.DbEntity.Bill_order orderInfo in dicPrintNoAndOrderList[key])
                    {
                        if (Renrafen.CommonUtil.DataConvert.ToInt(dr.Cells["id"].Value) == orderInfo.Id)
                        {
                            dr.Cells["logisticsCompany"].Value = orderInfo.Logisticscompany;
                            if (orderInfo.Logisticsno.Contains("-"))
                            {
                                dr.Cells["logisticsNo"].Value = orderInfo.Logisticsno.Substring(0, orderInfo.Logisticsno.IndexOf('-'));
                            }
                            else
                            {
                                dr.Cells["logisticsNo"].Value = orderInfo.Logisticsno;
                            }
                            dr.Tag = orderInfo;
                        }
                    }

                }
            }
        }

        public void ShowMsg(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void QuantityTips(string companyName)
        {
            System.Windows.Forms.MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void printRecommand()
        {
            System.Windows.Forms.MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvPrintInfo = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packageCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chooseSalerView1 = new ChooseSalerView();
            this.shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView();
            this.logisticsCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintView = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnGetCode = new DevExpress.XtraEditors.SimpleButton();
            this.ckbCheckProvince = new System.Windows.Forms.CheckBox();
            this.linklblTip = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.packageCount,
            this.productName,
            this.buyerNick,
            this.logisticsCompany,
            this.logisticsNo,
            this.isLogisticsPrinted});
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 8);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 223);
            this.dgvPrintInfo.TabIndex = 1;
            this.dgvPrintInfo.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrintInfo_CellEndEdit);
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            // 
            // Id
            // 
            this.Id.HeaderText = "订单表Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 55;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 75;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 95;
            // 
            // packageCount
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Red;
            this.packageCount.DefaultCellStyle = dataGridViewCellStyle1;
            this.packageCount.HeaderText = "包裹数量(双击可编辑)";
            this.packageCount.Name = "packageCount";
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.MinimumWidth = 85;
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 95;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 105;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 105;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 85;
            // 
            // chooseSalerView1
            // 
            this.chooseSalerView1.Location = new System.Drawing.Point(34, 17);
            this.chooseSalerView1.Name = "chooseSalerView1";
            this.chooseSalerView1.Presenter = null;
            this.chooseSalerView1.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView1.TabIndex = 60;
            // 
            // shipTmpAndLogisticNoView1
            // 
            this.shipTmpAndLogisticNoView1.CurrentShipTemplate = null;
            this.shipTmpAndLogisticNoView1.Location = new System.Drawing.Point(1, 76);
            this.shipTmpAndLogisticNoView1.Name = "shipTmpAndLogisticNoView1";
            this.shipTmpAndLogisticNoView1.Size = new System.Drawing.Size(824, 179);
            this.shipTmpAndLogisticNoView1.TabIndex = 61;
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.ReadOnly = true;
            this.logisticsCompanyId.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chooseSalerView1);
            this.groupBox1.Controls.Add(this.shipTmpAndLogisticNoView1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Location = new System.Drawing.Point(10, 241);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 283);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(245, 258);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(519, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "当收货人、收货人地址、收货人手机完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(88, 257);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(151, 18);
            this.chkMergePrint.TabIndex = 56;
            this.chkMergePrint.Text = "合并打印(合并后共1单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(758, 530);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 8;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(670, 530);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "立即打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintView
            // 
            this.btnPrintView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintView.Location = new System.Drawing.Point(582, 530);
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintView.TabIndex = 9;
            this.btnPrintView.Text = "打印预览";
            this.btnPrintView.Click += new System.EventHandler(this.btnPrintView_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 536);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 14);
            this.linkLabel1.TabIndex = 10;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到多台打印机同时打印模式";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnGetCode
            // 
            this.btnGetCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetCode.Location = new System.Drawing.Point(494, 530);
            this.btnGetCode.Name = "btnGetCode";
            this.btnGetCode.Size = new System.Drawing.Size(82, 26);
            this.btnGetCode.TabIndex = 12;
            this.btnGetCode.Text = "仅获取单号";
            this.btnGetCode.Visible = false;
            this.btnGetCode.Click += new System.EventHandler(this.btnSearchOutlets_Click);
            // 
            // ckbCheckProvince
            // 
            this.ckbCheckProvince.AutoSize = true;
            this.ckbCheckProvince.Location = new System.Drawing.Point(232, 535);
            this.ckbCheckProvince.Name = "ckbCheckProvince";
            this.ckbCheckProvince.Size = new System.Drawing.Size(158, 18);
            this.ckbCheckProvince.TabIndex = 13;
            this.ckbCheckProvince.Text = "智能检测是否到达目的地";
            this.ckbCheckProvince.UseVisualStyleBackColor = true;
            // 
            // linklblTip
            // 
            this.linklblTip.AutoSize = true;
            this.linklblTip.Location = new System.Drawing.Point(382, 536);
            this.linklblTip.Name = "linklblTip";
            this.linklblTip.Size = new System.Drawing.Size(103, 14);
            this.linklblTip.TabIndex = 14;
            this.linklblTip.TabStop = true;
            this.linklblTip.Text = "(只检测13家快递)";
            this.linklblTip.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblTip_LinkClicked);
            // 
            // LogisticsSinglePrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 563);
            this.Controls.Add(this.linklblTip);
            this.Controls.Add(this.ckbCheckProvince);
            this.Controls.Add(this.btnGetCode);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnPrintView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvPrintInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsSinglePrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印快递单（单台打印机）";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvPrintInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnPrintView;
        private System.Windows.Forms.CheckBox chkMergePrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1;
        private ChooseSalerView chooseSalerView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompanyId;
        private DevExpress.XtraEditors.SimpleButton btnGetCode;
        private CheckBox ckbCheckProvince;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewImageColumn Sys;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn packageCount;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn logisticsCompany;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private LinkLabel linklblTip;
    }
}
