// OrderListView's designer half (no part of this tool holds it): the controls that its code (parts 116 and OrderListView.Main.cs) and its
// presenter touch, laid out plainly after the C2M tool's main view (part 246): the toolbar with each job's button, the search bar, the order
// list and the selected order's detail with its products; each control wired to the handler the code half holds.
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;

namespace jalrero.IxvonexOrderPrint.View
{
    public partial class OrderListView
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip tsMain;
        private ToolStripButton tsbDownload;
        private ToolStripButton tsdPrintLogistics;
        private ToolStripButton tsdPrintDelivery;
        private ToolStripButton tsdPrintTogher;
        private ToolStripButton tsGetNewWaybillCode;
        private ToolStripButton tsbBatchSendGoods;
        private ToolStripButton tsbBatchEovalute;
        private ToolStripButton tsbExport;
        private ToolStripButton tsBatchDelete;
        private ToolStripDropDownButton tsdSysSetting;
        private ToolStripMenuItem tsPrintSetting;
        private ToolStripMenuItem tsManagerDelivery;
        private ToolStripMenuItem tsManagerSender;
        private ToolStripMenuItem tsCanDzmdManage;
        private ToolStripMenuItem tsSetDzmdAccount;
        private ToolStripMenuItem tsProductShortName;
        private ToolStripMenuItem tsColumnVisableSetting;
        private FlowLayoutPanel panelSearch;
        private RenrafenComboBoxWithImg cmbShop;
        private ComboBox cmbOrderState;
        private ComboBox cmbPrintState;
        private ComboBox cmbOrderTime;
        private TextBox txtSearchCondition;
        private Button btnSearch;
        private Button btnPrev;
        private Button btnNext;
        private Label lblPageMessage;
        private Panel panelDetail;
        public RenrafenDataGridViewWithCheckBox dgvOrderList;
        private TableLayoutPanel tableDetail;
        private TextBox txtOrderCode;
        private TextBox txtBuyerNick;
        private PictureBox pbIM;
        private TextBox txtReceiver;
        private TextBox txtCellPhone;
        private TextBox txtPhone;
        private TextBox txtCity;
        private TextBox txtStreetAddress;
        private TextBox txtZipCode;
        private ComboBox cmbExpressCompany;
        private TextBox txtlogisticsNo;
        private TextBox txtBuyerMessage;
        private TextBox txtSellerRemark;
        private ComboBox cmbEvolateImage;
        private Button btnSave;
        private DataGridView dgvOrderProduct;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tsMain = new ToolStrip { Dock = DockStyle.Top };
            tsbDownload = new ToolStripButton("下载订单");
            tsdPrintLogistics = new ToolStripButton("打印快递单");
            tsdPrintDelivery = new ToolStripButton("打印发货单");
            tsdPrintTogher = new ToolStripButton("快递单+发货单");
            tsGetNewWaybillCode = new ToolStripButton("获取电子面单号");
            tsbBatchSendGoods = new ToolStripButton("发货");
            tsbBatchEovalute = new ToolStripButton("批量评价");
            tsbExport = new ToolStripButton("导出订单");
            tsBatchDelete = new ToolStripButton("删除订单");
            tsdSysSetting = new ToolStripDropDownButton("系统设置");
            tsPrintSetting = new ToolStripMenuItem("打印设置");
            tsManagerDelivery = new ToolStripMenuItem("发货单模板");
            tsManagerSender = new ToolStripMenuItem("发货人管理");
            tsCanDzmdManage = new ToolStripMenuItem("电子面单设置");
            tsSetDzmdAccount = new ToolStripMenuItem("快递账号设置");
            tsProductShortName = new ToolStripMenuItem("商品简称");
            tsColumnVisableSetting = new ToolStripMenuItem("列表字段设置");
            tsdSysSetting.DropDownItems.AddRange(new ToolStripItem[] { tsPrintSetting, tsManagerDelivery, tsManagerSender, tsCanDzmdManage, tsSetDzmdAccount, tsProductShortName, tsColumnVisableSetting });
            tsMain.Items.AddRange(new ToolStripItem[] { tsbDownload, new ToolStripSeparator(), tsdPrintLogistics, tsdPrintDelivery, tsdPrintTogher, tsGetNewWaybillCode, new ToolStripSeparator(),
                tsbBatchSendGoods, tsbBatchEovalute, tsbExport, tsBatchDelete, new ToolStripSeparator(), tsdSysSetting });
            tsbDownload.Click += tsbDownload_Click;
            tsdPrintLogistics.Click += tsdPrintLogistics_Click;
            tsdPrintDelivery.Click += tsdPrintDelivery_Click;
            tsdPrintTogher.Click += tsdPrintTogher_Click;
            tsGetNewWaybillCode.Click += tsGetNewWaybillCode_Click;
            tsbBatchSendGoods.Click += tsbBatchSendGoods_Click;
            tsbBatchEovalute.Click += tsbBatchEovalute_Click;
            tsbExport.Click += tsbExport_Click;
            tsBatchDelete.Click += tsBatchDelete_Click;
            tsPrintSetting.Click += tsPrintSetting_Click;
            tsManagerDelivery.Click += tsManagerDelivery_Click;
            tsManagerSender.Click += tsManagerSender_Click;
            tsCanDzmdManage.Click += tsCanDzmdManage_Click;
            tsSetDzmdAccount.Click += tsSetDzmdAccount_Click;
            tsProductShortName.Click += tsProductShortName_Click;
            tsColumnVisableSetting.Click += tsColumnVisableSetting_Click;

            panelSearch = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, WrapContents = false };
            cmbShop = new RenrafenComboBoxWithImg { Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbOrderState = new ComboBox { Width = 110, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbPrintState = new ComboBox { Width = 130, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbOrderTime = new ComboBox { Width = 110, DropDownStyle = ComboBoxStyle.DropDownList };
            txtSearchCondition = new TextBox { Width = 220 };
            btnSearch = new Button { Text = "搜索", Width = 60 };
            btnPrev = new Button { Text = "上一页", Width = 60 };
            btnNext = new Button { Text = "下一页", Width = 60 };
            lblPageMessage = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            panelSearch.Controls.AddRange(new Control[] { cmbShop, cmbOrderState, cmbPrintState, cmbOrderTime, txtSearchCondition, btnSearch, btnPrev, btnNext, lblPageMessage });
            btnSearch.Click += btnSearch_Click;
            txtSearchCondition.KeyDown += txtSearchCondition_KeyDown;
            btnPrev.Click += btnPrev_Click;
            btnNext.Click += btnNext_Click;

            dgvOrderList = new RenrafenDataGridViewWithCheckBox
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true
            };
            dgvOrderList.SelectionChanged += dgvOrderList_SelectionChanged;

            tableDetail = new TableLayoutPanel { Dock = DockStyle.Left, Width = 620, ColumnCount = 4, RowCount = 7 };
            tableDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            tableDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tableDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            tableDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            for (int i = 0; i < 7; i++)
            {
                tableDetail.RowStyles.Add(new RowStyle(SizeType.Absolute, 29));
            }
            txtOrderCode = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
            txtBuyerNick = new TextBox { ReadOnly = true, Width = 140 };
            pbIM = new PictureBox { Size = new Size(16, 16), Cursor = Cursors.Hand };
            txtReceiver = new TextBox { Dock = DockStyle.Fill };
            txtCellPhone = new TextBox { Dock = DockStyle.Fill };
            txtPhone = new TextBox { Dock = DockStyle.Fill };
            txtCity = new TextBox { Dock = DockStyle.Fill };
            txtStreetAddress = new TextBox { Dock = DockStyle.Fill };
            txtZipCode = new TextBox { Dock = DockStyle.Fill };
            cmbExpressCompany = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            txtlogisticsNo = new TextBox { Dock = DockStyle.Fill };
            txtBuyerMessage = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
            txtSellerRemark = new TextBox { Dock = DockStyle.Fill };
            cmbEvolateImage = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            btnSave = new Button { Text = "保存", Width = 80 };
            FlowLayoutPanel buyerPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, Margin = Padding.Empty };
            buyerPanel.Controls.AddRange(new Control[] { txtBuyerNick, pbIM });
            AddDetailRow(0, "订单编号", txtOrderCode, "买家", buyerPanel);
            AddDetailRow(1, "收货人", txtReceiver, "手机", txtCellPhone);
            AddDetailRow(2, "电话", txtPhone, "邮编", txtZipCode);
            AddDetailRow(3, "所在地区", txtCity, "街道地址", txtStreetAddress);
            AddDetailRow(4, "快递公司", cmbExpressCompany, "运单号", txtlogisticsNo);
            AddDetailRow(5, "买家留言", txtBuyerMessage, "旗帜", cmbEvolateImage);
            AddDetailRow(6, "卖家备注", txtSellerRemark, "", btnSave);
            pbIM.Click += pbIM_Click;
            btnSave.Click += btnSave_Click;

            dgvOrderProduct = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvOrderProduct.Columns.Add("colProductName", "商品名称");
            dgvOrderProduct.Columns.Add("colSellProp", "销售属性");
            dgvOrderProduct.Columns.Add("colProductCode", "商家编码");
            dgvOrderProduct.Columns.Add("colPrice", "单价");
            dgvOrderProduct.Columns.Add("colNums", "数量");
            dgvOrderProduct.Columns.Add("colTotalPrice", "金额");

            panelDetail = new Panel { Dock = DockStyle.Bottom, Height = 215 };
            panelDetail.Controls.Add(dgvOrderProduct);
            panelDetail.Controls.Add(tableDetail);

            Controls.Add(dgvOrderList);
            Controls.Add(panelDetail);
            Controls.Add(panelSearch);
            Controls.Add(tsMain);
            Size = new Size(1100, 650);
        }

        private void AddDetailRow(int row, string label1, Control control1, string label2, Control control2)
        {
            tableDetail.Controls.Add(new Label { Text = label1, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            tableDetail.Controls.Add(control1, 1, row);
            tableDetail.Controls.Add(new Label { Text = label2, AutoSize = true, Anchor = AnchorStyles.Left }, 2, row);
            tableDetail.Controls.Add(control2, 3, row);
        }
    }
}
