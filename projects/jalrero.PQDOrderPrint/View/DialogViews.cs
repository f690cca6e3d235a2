// The dialogs that this tool's order list opens through their presenters (下载订单, 批量发货, 批量修改的卖家备注、打印信息与发货人, 导出订单与
// 导出字段, 发货人管理, 商品简称库, 列表显示设置); no part of this tool holds them. Written in their plainest form after the Kuaishou and 1688
// tools' (part 127, projects/jalrero.KSOrderPrint/View, projects/jalrero.IxvonexOrderPrint/View), with the controls their presenters' calls touch.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.Enum;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.View
{
    /// <summary>
    /// 下载订单：网店（全部网店时逐个下载）与新建网店，按下单时间的时间段或按订单编号（多个以 ; 分开），已下载的订单是否覆盖
    /// </summary>
    public class DownloadOfOrderDetailView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 200, DisplayMember = "Name", ValueMember = "Value" };
        private readonly Button btnCreateNewShop = new Button { Text = "新建网店", Location = new Point(300, 11), Width = 80 };
        private readonly RadioButton rdCreate = new RadioButton { Text = "按下单时间", Location = new Point(90, 44), AutoSize = true, Checked = true };
        private readonly RadioButton rdByCodes = new RadioButton { Text = "按订单编号", Location = new Point(200, 44), AutoSize = true };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Location = new Point(90, 72), Width = 140, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Location = new Point(250, 72), Width = 140, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
        private readonly TextBox txtOrderCodes = new TextBox { Location = new Point(90, 102), Width = 300, Enabled = false };
        private readonly CheckBox chkCover = new CheckBox { Text = "覆盖已下载的订单", Location = new Point(90, 130), AutoSize = true, Checked = true };
        private readonly Label lblProgress = new Label { Location = new Point(15, 158), Size = new Size(380, 36) };
        private readonly Button btnStart = new Button { Text = "开始下载", Location = new Point(220, 205), Width = 80 };
        private readonly Button btnCancel = new Button { Text = "关闭", Location = new Point(310, 205), Width = 80 };
        private Thread _thread;

        public IDownloadOfOrderDetailPresenter Prensernter { get; set; }

        public DownloadOfOrderDetailView()
        {
            Text = "下载订单";
            ClientSize = new Size(410, 245);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "网店", Location = new Point(15, 15), AutoSize = true });
            Controls.Add(new Label { Text = "下载方式", Location = new Point(15, 46), AutoSize = true });
            Controls.Add(new Label { Text = "下单时间", Location = new Point(15, 76), AutoSize = true });
            Controls.Add(new Label { Text = "订单编号", Location = new Point(15, 105), AutoSize = true });
            Controls.AddRange(new Control[] { cmbShop, btnCreateNewShop, rdCreate, rdByCodes, dtpStart, dtpEnd, txtOrderCodes, chkCover, lblProgress, btnStart, btnCancel });
            dtpStart.Value = DateTime.Now.AddDays(-3);
            dtpEnd.Value = DateTime.Now;
            rdByCodes.CheckedChanged += delegate { txtOrderCodes.Enabled = rdByCodes.Checked; dtpStart.Enabled = dtpEnd.Enabled = !rdByCodes.Checked; };
            btnCreateNewShop.Click += delegate { Prensernter.CreateNewShop(); };
            btnStart.Click += btnStart_Click;
            btnCancel.Click += delegate { Close(); };
            FormClosing += delegate
            {
                if (_thread != null && _thread.IsAlive)
                {
                    Prensernter.Stop();
                }
            };
        }

        public void RefreshShop(IList<BeanWithImg> shopListImg)
        {
            cmbShop.DataSource = shopListImg;
        }

        public void SetCurrentProgress(string currentProgressInfo)
        {
            OnUi(() => lblProgress.Text = currentProgressInfo);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            List<int> shopIds = new List<int>();
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            foreach (BeanWithImg shop in (IList<BeanWithImg>)cmbShop.DataSource)
            {
                int id = DataConvert.ToInt(shop.Value);
                if (id != 0 && (shopId == 0 || shopId == id))
                {
                    shopIds.Add(id);
                }
            }
            if (shopIds.Count == 0)
            {
                XtraMessageBox.Show("请选择网店！没有网店时先新建网店。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (rdByCodes.Checked && string.IsNullOrEmpty(txtOrderCodes.Text.Trim()))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OrderConditionEntity condition = new OrderConditionEntity
            {
                StartTime = dtpStart.Value,
                EndTime = dtpEnd.Value,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString(),
                IsSearchByCode = rdByCodes.Checked,
                OrderCodes = rdByCodes.Checked ? txtOrderCodes.Text.Trim() : null,
                IsCoverProperty = chkCover.Checked
            };
            btnStart.Enabled = false;
            lblProgress.Text = "正在下载...";
            _thread = new Thread(() =>
            {
                long total = 0, success = 0;
                string error = string.Empty;
                foreach (int id in shopIds)
                {
                    condition.ShopId = id;
                    try
                    {
                        DownloadMessage message = Prensernter.DownLoadOfOrderDetail(condition);
                        total += message.TotalResults;
                        success += message.SuceesTotal;
                        if (!message.IsOk && !string.IsNullOrEmpty(message.ErrorMessage))
                        {
                            error += message.ErrorMessage + " ";
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        error += ex.Message + " ";
                    }
                }
                OnUi(() =>
                {
                    lblProgress.Text = "下载完成：共" + total + "个订单，成功" + success + "个" + (error.Length > 0 ? "；" + error : string.Empty);
                    btnStart.Enabled = true;
                });
            }) { IsBackground = true };
            _thread.Start();
        }

        private void OnUi(Action action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }

    /// <summary>
    /// 批量发货：待发货的所选订单，每单的快递公司与运单号可改（批量设置快递公司与起始运单号）；发货后显示每单的结果
    /// </summary>
    public class BatchSendItemView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 8), Width = 120, DisplayMember = "Name", ValueMember = "Value" };
        private readonly TextBox txtFirstNo = new TextBox { Location = new Point(275, 8), Width = 130 };
        private readonly Button btnBatch = new Button { Text = "批量修改", Location = new Point(415, 7), Width = 75 };
        private readonly Label lblInfo = new Label { Location = new Point(10, 12), Size = new Size(540, 20) };
        private readonly Button btnSend = new Button { Text = "发货", Location = new Point(580, 8), Width = 75 };
        private readonly Button btnClose = new Button { Text = "关闭", Location = new Point(665, 8), Width = 75 };
        private IList<Bill_order> _orderList = new List<Bill_order>();
        private IList<Bean> _companies = new List<Bean>();

        public IBatchSendItemPresenter Presenter { get; set; }

        public BatchSendItemView()
        {
            Text = "批量发货";
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "orderCode", HeaderText = "订单编号", ReadOnly = true, Width = 130 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "receiverName", HeaderText = "收货人", ReadOnly = true });
            dgvOrders.Columns.Add(new DataGridViewComboBoxColumn { Name = "logisticsCompany", HeaderText = "快递公司", Width = 120 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "logisticsNo", HeaderText = "运单号", Width = 130 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "state", HeaderText = "发货结果", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            Panel top = new Panel { Dock = DockStyle.Top, Height = 36 };
            top.Controls.Add(new Label { Text = "快递公司", Location = new Point(10, 12), AutoSize = true });
            top.Controls.Add(new Label { Text = "起始运单号", Location = new Point(200, 12), AutoSize = true });
            top.Controls.AddRange(new Control[] { cmbCompany, txtFirstNo, btnBatch });
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            bottom.Controls.AddRange(new Control[] { lblInfo, btnSend, btnClose });
            Controls.Add(dgvOrders);
            Controls.Add(top);
            Controls.Add(bottom);
            btnBatch.Click += btnBatch_Click;
            btnSend.Click += btnSend_Click;
            btnClose.Click += delegate { Close(); };
        }

        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            _orderList = listOrder;
            _companies = Presenter.GetShipCompanies();
            cmbCompany.DataSource = new List<Bean>(_companies);
            DataGridViewComboBoxColumn companyColumn = (DataGridViewComboBoxColumn)dgvOrders.Columns["logisticsCompany"];
            foreach (Bean company in _companies)
            {
                companyColumn.Items.Add(company.Name);
            }
            foreach (Bill_order order in listOrder)
            {
                int index = dgvOrders.Rows.Add(order.Ordercode, order.Receivername, null, order.Logisticsno, string.Empty);
                foreach (Bean company in _companies)
                {
                    if (company.Value == order.Logisticscompanyid.ToString())
                    {
                        dgvOrders.Rows[index].Cells["logisticsCompany"].Value = company.Name;
                    }
                }
            }
            lblInfo.Text = "共" + listOrder.Count + "个订单可以发货" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不能发货" : string.Empty);
        }

        /// <summary>
        /// 批量修改：所有订单设为所选快递公司，给了起始运单号时依次编号
        /// </summary>
        private void btnBatch_Click(object sender, EventArgs e)
        {
            string logisticsNo = txtFirstNo.Text.Trim();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                row.Cells["logisticsCompany"].Value = cmbCompany.Text;
                if (logisticsNo.Length > 0)
                {
                    row.Cells["logisticsNo"].Value = logisticsNo;
                    logisticsNo = LogisticsNoHelper.Next(logisticsNo, 1);
                }
            }
        }

        public void SetProgress(string progressInfo)
        {
            lblInfo.Text = progressInfo;
            lblInfo.Refresh();
        }

        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            int success = 0;
            foreach (SendItemStateEntity state in listSendState)
            {
                for (int i = 0; i < _orderList.Count; i++)
                {
                    if (_orderList[i].Id == state.orderId)
                    {
                        dgvOrders.Rows[i].Cells["state"].Value = state.Success ? "发货成功" : "发货失败：" + state.Errors;
                    }
                }
                success += state.Success ? 1 : 0;
            }
            lblInfo.Text = "发货结束：成功" + success + "个，失败" + (listSendState.Count - success) + "个";
            btnSend.Enabled = true;
        }

        /// <summary>
        /// 记下每单的快递公司与运单号（缺少时提示），保存后发货
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            dgvOrders.EndEdit();
            for (int i = 0; i < _orderList.Count; i++)
            {
                DataGridViewRow row = dgvOrders.Rows[i];
                string logisticsNo = DataConvert.ToString(row.Cells["logisticsNo"].Value).Trim();
                string companyName = DataConvert.ToString(row.Cells["logisticsCompany"].Value);
                Bean company = null;
                foreach (Bean bean in _companies)
                {
                    if (bean.Name == companyName)
                    {
                        company = bean;
                    }
                }
                if (company == null || string.IsNullOrEmpty(logisticsNo))
                {
                    XtraMessageBox.Show("订单" + _orderList[i].Ordercode + "请选择快递公司并填写运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                _orderList[i].Logisticscompanyid = DataConvert.ToInt(company.Value);
                _orderList[i].Logisticscompany = company.Name;
                _orderList[i].Logisticsno = logisticsNo;
            }
            btnSend.Enabled = false;
            Presenter.SendItem(_orderList);
        }
    }

    /// <summary>
    /// 批量修改的窗体：所选订单数，修改项，保存
    /// </summary>
    public abstract class BatchEditView : XtraForm
    {
        protected readonly IBatchEditPresenter Presenter;
        protected readonly IList<Bill_order> Orders;

        protected BatchEditView(IBatchEditPresenter presenter, IList<Bill_order> orders, string title, int height)
        {
            Presenter = presenter;
            Orders = orders;
            Text = title;
            ClientSize = new Size(380, height);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "共选择了" + orders.Count + "个订单", Location = new Point(12, 12), AutoSize = true });
            Button btnSave = new Button { Text = "保存", Location = new Point(200, height - 35), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(285, height - 35), Width = 75 };
            btnSave.Click += delegate
            {
                if (Save())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
        }

        /// <summary>
        /// 保存修改；不能保存时提示并返回 false
        /// </summary>
        protected abstract bool Save();
    }

    /// <summary>
    /// 卖家备注与旗帜（灰、红、黄、绿、蓝、紫），追加或替换原备注
    /// </summary>
    public class BatchEditSellerNoteView : BatchEditView
    {
        private readonly TextBox txtNote = new TextBox { Location = new Point(80, 40), Size = new Size(280, 60), Multiline = true };
        private readonly ComboBox cmbFlag = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 110), Width = 120, DisplayMember = "Name", ValueMember = "Value" };
        private readonly CheckBox chkAppend = new CheckBox { Text = "追加到原备注之后", Location = new Point(80, 140), AutoSize = true };

        public BatchEditSellerNoteView(IBatchEditPresenter presenter, IList<Bill_order> orders) : base(presenter, orders, "批量修改卖家备注", 210)
        {
            Controls.Add(new Label { Text = "卖家备注", Location = new Point(12, 43), AutoSize = true });
            Controls.Add(new Label { Text = "旗帜", Location = new Point(12, 113), AutoSize = true });
            Controls.AddRange(new Control[] { txtNote, cmbFlag, chkAppend });
            cmbFlag.DataSource = new List<Bean> { new Bean("灰色", "0"), new Bean("红色", "1"), new Bean("黄色", "2"), new Bean("绿色", "3"), new Bean("蓝色", "4"), new Bean("紫色", "5") };
            if (orders.Count == 1)
            {
                txtNote.Text = orders[0].Orderremark;
                cmbFlag.SelectedValue = orders[0].Orderremarkflag.ToString();
            }
        }

        protected override bool Save()
        {
            Presenter.SaveSellerNote(Orders, txtNote.Text.Trim(), DataConvert.ToInt(cmbFlag.SelectedValue), chkAppend.Checked);
            return true;
        }
    }

    /// <summary>
    /// 打印信息：快递公司，起始运单号（之后每单加递增值）
    /// </summary>
    public class BatchEditPrintInfoView : BatchEditView
    {
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 40), Width = 180, DisplayMember = "Name", ValueMember = "Value" };
        private readonly TextBox txtFirstNo = new TextBox { Location = new Point(80, 70), Width = 180 };
        private readonly NumericUpDown numStep = new NumericUpDown { Location = new Point(80, 100), Width = 60, Minimum = 1, Maximum = 100, Value = 1 };

        public BatchEditPrintInfoView(IBatchEditPresenter presenter, IList<Bill_order> orders) : base(presenter, orders, "批量修改打印信息", 170)
        {
            Controls.Add(new Label { Text = "快递公司", Location = new Point(12, 43), AutoSize = true });
            Controls.Add(new Label { Text = "起始运单号", Location = new Point(12, 73), AutoSize = true });
            Controls.Add(new Label { Text = "递增值", Location = new Point(12, 103), AutoSize = true });
            Controls.AddRange(new Control[] { cmbCompany, txtFirstNo, numStep });
            cmbCompany.DataSource = presenter.GetShipCompanies();
        }

        protected override bool Save()
        {
            Bean company = cmbCompany.SelectedItem as Bean;
            if (company == null)
            {
                XtraMessageBox.Show("请选择快递公司！", "提示信息");
                return false;
            }
            Presenter.SavePrintInfo(Orders, DataConvert.ToInt(company.Value), company.Name, txtFirstNo.Text.Trim(), (int)numStep.Value);
            return true;
        }
    }

    /// <summary>
    /// 发货人信息：所选订单的发货人
    /// </summary>
    public class BatchEditSalerInfoView : BatchEditView
    {
        private readonly ComboBox cmbSender = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 40), Width = 280 };

        public BatchEditSalerInfoView(IBatchEditPresenter presenter, IList<Bill_order> orders) : base(presenter, orders, "批量修改发货人信息", 110)
        {
            Controls.Add(new Label { Text = "发货人", Location = new Point(12, 43), AutoSize = true });
            Controls.Add(cmbSender);
            List<Bean> senders = new List<Bean>();
            foreach (Bill_deliveryAddress address in presenter.GetDeliveryAddresses())
            {
                senders.Add(new Bean(address.Contact + " " + address.Province + address.City + address.District + address.Streetaddress, address.Id.ToString()));
            }
            cmbSender.DisplayMember = "Name";
            cmbSender.ValueMember = "Value";
            cmbSender.DataSource = senders;
        }

        protected override bool Save()
        {
            if (cmbSender.SelectedValue == null)
            {
                XtraMessageBox.Show("请先在 系统设置 → 发货人管理 中添加发货人！", "提示信息");
                return false;
            }
            Presenter.SaveSalerInfo(Orders, DataConvert.ToInt(cmbSender.SelectedValue));
            return true;
        }
    }

    /// <summary>
    /// 导出字段设置：勾选要导出的字段
    /// </summary>
    public class ExportColumnSetView : XtraForm
    {
        private readonly CheckedListBox lstFields = new CheckedListBox { Location = new Point(10, 10), Size = new Size(260, 300), CheckOnClick = true, DisplayMember = "Fieldname" };

        public ExportColumnSetView(IList<Bill_exportField> fields)
        {
            Text = "设置导出字段";
            ClientSize = new Size(280, 355);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            foreach (Bill_exportField field in fields)
            {
                lstFields.Items.Add(field, field.Canexport);
            }
            Button btnOk = new Button { Text = "确定", Location = new Point(110, 320), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(195, 320), Width = 75 };
            btnOk.Click += delegate
            {
                for (int i = 0; i < lstFields.Items.Count; i++)
                {
                    ((Bill_exportField)lstFields.Items[i]).Canexport = lstFields.GetItemChecked(i);
                }
                DialogResult = DialogResult.OK;
            };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.AddRange(new Control[] { lstFields, btnOk, btnCancel });
        }
    }

    /// <summary>
    /// 导出订单：所选订单写成 Excel 文件（字段与次序为 bill_exportField 中可导出的）
    /// </summary>
    public class ExportOrderView : XtraForm
    {
        public IExportOrderPresenter ExportOrderPresenter { get; set; }

        public ExportOrderView()
        {
            Text = "导出订单";
            ClientSize = new Size(340, 110);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Label lblInfo = new Label { Location = new Point(15, 20), AutoSize = true };
            Button btnSetColumns = new Button { Text = "设置导出字段", Location = new Point(15, 65), Width = 100 };
            Button btnExport = new Button { Text = "导出", Location = new Point(165, 65), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(250, 65), Width = 75 };
            btnSetColumns.Click += delegate { ExportOrderPresenter.SettintExportColumns(); };
            btnExport.Click += btnExport_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lblInfo, btnSetColumns, btnExport, btnCancel });
            Load += delegate { lblInfo.Text = "共选择了" + ExportOrderPresenter.ExportOrderIdList.Count + "个订单，导出为Excel文件。"; };
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "拼趣多订单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DataTable table = ExportOrderPresenter.GetExportOrderTable();
                WriteExcel(table, dialog.FileName);
                XtraMessageBox.Show("导出成功，共" + table.Rows.Count + "行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// 写入Excel：第一行为字段名，其后每行一条数据
        /// </summary>
        public static void WriteExcel(DataTable table, string fileName)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("订单");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
            }
            for (int r = 0; r < table.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(Convert.ToString(table.Rows[r][c]));
                }
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }

    /// <summary>
    /// 发货人管理：新增、修改、删除、设为默认
    /// </summary>
    public class ManageDeleveryView : XtraForm
    {
        private readonly DataGridView dgvAddress = new DataGridView
        {
            Location = new Point(10, 10), Size = new Size(700, 300), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private IList<Bill_deliveryAddress> _addresses = new List<Bill_deliveryAddress>();

        public IManageDeleveryPresenter Presenter { get; set; }

        public ManageDeleveryView()
        {
            Text = "发货人管理";
            ClientSize = new Size(720, 355);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            foreach (string[] column in new[] { new[] { "Id", "编号" }, new[] { "Isdefault", "默认" }, new[] { "Contact", "发货人" }, new[] { "Mobile", "手机" }, new[] { "Telephone", "电话" }, new[] { "Address", "地址" } })
            {
                dgvAddress.Columns.Add(column[0], column[1]);
            }
            dgvAddress.Columns["Id"].Visible = false;
            Controls.Add(dgvAddress);
            AddButton("新增", 10, delegate { EditAddress(null); });
            AddButton("修改", 95, delegate { if (Selected != null) EditAddress(Selected); });
            AddButton("删除", 180, btnDelete_Click);
            AddButton("设为默认", 265, delegate { if (Selected != null) { Presenter.SetDefult(Selected.Id); Presenter.Refresh(); } });
            AddButton("关闭", 635, delegate { Close(); });
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            Button button = new Button { Text = text, Location = new Point(x, 320), Width = 80 };
            button.Click += click;
            Controls.Add(button);
        }

        private Bill_deliveryAddress Selected
        {
            get { return dgvAddress.CurrentRow == null ? null : _addresses[dgvAddress.CurrentRow.Index]; }
        }

        public void BindView(IList<Bill_deliveryAddress> addresses)
        {
            _addresses = addresses ?? new List<Bill_deliveryAddress>();
            dgvAddress.Rows.Clear();
            foreach (Bill_deliveryAddress address in _addresses)
            {
                dgvAddress.Rows.Add(address.Id, address.Isdefault ? "是" : "", address.Contact, address.Mobile, address.Telephone, address.Province + address.City + address.District + address.Streetaddress);
            }
        }

        private void EditAddress(Bill_deliveryAddress address)
        {
            using (AddAddressView view = new AddAddressView(address ?? new Bill_deliveryAddress()))
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    Presenter.OnUpdateOrInsertDeliveryAddresses(view.Address);
                    if (view.Address.Isdefault && view.Address.Id > 0)
                    {
                        Presenter.SetDefult(view.Address.Id);
                    }
                    Presenter.Refresh();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (Selected == null || XtraMessageBox.Show("确定要删除选中的发货人吗？", "操作提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            Presenter.Delete(Selected.Id);
            Presenter.Refresh();
        }
    }

    /// <summary>
    /// 新增或修改一个发货人
    /// </summary>
    public class AddAddressView : XtraForm
    {
        private readonly Dictionary<string, TextBox> _boxes = new Dictionary<string, TextBox>();
        private readonly CheckBox chkDefault = new CheckBox { Text = "设为默认发货人", AutoSize = true };
        private static readonly string[][] Fields = { new[] { "Contact", "发货人*" }, new[] { "Mobile", "手机" }, new[] { "Telephone", "电话" }, new[] { "Province", "省" }, new[] { "City", "市" },
            new[] { "District", "区/县" }, new[] { "Streetaddress", "详细地址" }, new[] { "Zip", "邮编" }, new[] { "Companyname", "公司名称" } };

        public Bill_deliveryAddress Address { get; private set; }

        public AddAddressView(Bill_deliveryAddress address)
        {
            Address = address;
            Text = address.Id > 0 ? "修改发货人" : "新增发货人";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            int y = 12;
            foreach (string[] field in Fields)
            {
                Controls.Add(new Label { Text = field[1], Location = new Point(12, y + 3), AutoSize = true });
                TextBox box = new TextBox { Name = "txt" + field[0], Location = new Point(90, y), Width = 260, Text = DataConvert.ToString(typeof(Bill_deliveryAddress).GetProperty(field[0]).GetValue(address, null)) };
                _boxes[field[0]] = box;
                Controls.Add(box);
                y += 28;
            }
            chkDefault.Location = new Point(90, y);
            chkDefault.Checked = address.Isdefault;
            Controls.Add(chkDefault);
            Button btnOk = new Button { Name = "btnOk", Text = "保存", Location = new Point(190, y + 30), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(275, y + 30), Width = 75 };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            ClientSize = new Size(365, y + 65);
            Icon = ToolServer.ToolBoxIcon;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_boxes["Contact"].Text.Trim()))
            {
                XtraMessageBox.Show("请输入发货人！", "提示信息");
                return;
            }
            foreach (string[] field in Fields)
            {
                typeof(Bill_deliveryAddress).GetProperty(field[0]).SetValue(Address, _boxes[field[0]].Text.Trim(), null);
            }
            Address.Deliveryname = Address.Contact;
            Address.Isdefault = chkDefault.Checked;
            Address.Modifytime = DateTime.Now;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 商品简称：按网店和关键字查询已下载的商品，修改简称后保存
    /// </summary>
    public class ManageShortTitleView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 10), Width = 160 };
        private readonly TextBox txtCode = new TextBox { Location = new Point(230, 10), Width = 200 };
        private readonly DataGridView dgvProducts = new DataGridView { Location = new Point(10, 40), Size = new Size(640, 320), AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private IList<Bill_orderProduct> _products = new List<Bill_orderProduct>();

        public IManageShortTitlePresenter Present { get; set; }

        public ManageShortTitleView()
        {
            Text = "商品简称库";
            ClientSize = new Size(660, 400);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "网店", Location = new Point(10, 13), AutoSize = true });
            Button btnSearch = new Button { Text = "查询", Location = new Point(440, 9), Width = 70 };
            Button btnSave = new Button { Text = "保存", Location = new Point(490, 368), Width = 75 };
            Button btnClose = new Button { Text = "关闭", Location = new Point(575, 368), Width = 75 };
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "shop", HeaderText = "网店", ReadOnly = true });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "productName", HeaderText = "商品名称", ReadOnly = true });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "outerCode", HeaderText = "商家编码", ReadOnly = true });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "shortTitle", HeaderText = "简称" });
            btnSearch.Click += delegate { Search(); };
            btnSave.Click += btnSave_Click;
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { cmbShop, txtCode, btnSearch, dgvProducts, btnSave, btnClose });
        }

        public void BindShop(IList<BeanWithImg> shops)
        {
            List<Bean> beans = new List<Bean>();
            foreach (BeanWithImg shop in shops)
            {
                beans.Add(new Bean(shop.Name, shop.Value));
            }
            cmbShop.DataSource = beans;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            Load += delegate { Search(); };
        }

        private void Search()
        {
            _products = Present.GetBillOrderProducts(DataConvert.ToInt(cmbShop.SelectedValue), txtCode.Text.Trim());
            dgvProducts.Rows.Clear();
            foreach (Bill_orderProduct product in _products)
            {
                string shop = string.Empty;
                foreach (Bean bean in (IList<Bean>)cmbShop.DataSource)
                {
                    if (bean.Value == product.Shopid.ToString())
                    {
                        shop = bean.Name;
                    }
                }
                dgvProducts.Rows.Add(shop, product.Productname, product.Outercode, product.Shorttitle);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvProducts.EndEdit();
            for (int i = 0; i < _products.Count; i++)
            {
                string shortTitle = DataConvert.ToString(dgvProducts.Rows[i].Cells["shortTitle"].Value).Trim();
                if (shortTitle != DataConvert.ToString(_products[i].Shorttitle))
                {
                    _products[i].Shorttitle = shortTitle;
                    Present.Update(new Bill_itemShortName { Itemshortname = shortTitle, Onlinekey = _products[i].Productonlinekey, Itemname = _products[i].Productname, Code = _products[i].Outercode, Shopid = _products[i].Shopid });
                }
            }
            XtraMessageBox.Show("保存成功！", "提示信息");
        }
    }

    /// <summary>
    /// 列表显示设置：每种订单列表（所有/待付款/待发货/已发货）显示的字段及其次序
    /// </summary>
    public class ColumnShowsSetView : XtraForm
    {
        private readonly ListBox lstGrid = new ListBox { Location = new Point(10, 10), Size = new Size(130, 300), DisplayMember = "Gridname" };
        private readonly ListBox lstHidden = new ListBox { Location = new Point(150, 10), Size = new Size(150, 300), DisplayMember = "Columnname" };
        private readonly ListBox lstShown = new ListBox { Location = new Point(370, 10), Size = new Size(150, 300), DisplayMember = "Columnname" };
        private readonly Dictionary<string, List<Bill_gridColumn>> _shown = new Dictionary<string, List<Bill_gridColumn>>();

        public IColumnShowsSetPresenter Presenter { get; set; }

        public ColumnShowsSetView()
        {
            Text = "列表显示设置";
            ClientSize = new Size(600, 360);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Button btnAdd = new Button { Text = "显示 >", Location = new Point(305, 80), Width = 60 };
            Button btnRemove = new Button { Text = "< 隐藏", Location = new Point(305, 115), Width = 60 };
            Button btnUp = new Button { Text = "上移", Location = new Point(525, 80), Width = 60 };
            Button btnDown = new Button { Text = "下移", Location = new Point(525, 115), Width = 60 };
            Button btnSave = new Button { Text = "保存", Location = new Point(420, 320), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(505, 320), Width = 75 };
            btnAdd.Click += delegate { Move(lstHidden, lstShown); };
            btnRemove.Click += delegate { Move(lstShown, lstHidden); };
            btnUp.Click += delegate { Shift(-1); };
            btnDown.Click += delegate { Shift(1); };
            btnSave.Click += btnSave_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            lstGrid.SelectedIndexChanged += lstGrid_SelectedIndexChanged;
            Controls.AddRange(new Control[] { lstGrid, lstHidden, lstShown, btnAdd, btnRemove, btnUp, btnDown, btnSave, btnCancel });
        }

        public void BindGrids(IList<Bill_grid> grids)
        {
            foreach (Bill_grid grid in grids)
            {
                lstGrid.Items.Add(grid);
            }
            if (lstGrid.Items.Count > 0)
            {
                lstGrid.SelectedIndex = 0;
            }
        }

        private Bill_grid CurrentGrid
        {
            get { return lstGrid.SelectedItem as Bill_grid; }
        }

        private void lstGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstHidden.Items.Clear();
            lstShown.Items.Clear();
            Bill_grid grid = CurrentGrid;
            IList<Bill_gridColumn> gridColumns;
            IList<Bill_column> hidden = Presenter.GetColumns(grid.Gridcode, out gridColumns) ?? new List<Bill_column>();
            if (!_shown.ContainsKey(grid.Gridcode))
            {
                _shown[grid.Gridcode] = new List<Bill_gridColumn>(gridColumns);
            }
            List<Bill_gridColumn> shown = _shown[grid.Gridcode];
            foreach (Bill_gridColumn column in shown)
            {
                lstShown.Items.Add(column);
            }
            foreach (Bill_column column in hidden)
            {
                if (!shown.Exists(c => c.Columncode == column.Columncode))
                {
                    lstHidden.Items.Add(new Bill_gridColumn { Gridname = grid.Gridname, Gridcode = grid.Gridcode, Columnname = column.Columnname, Columncode = column.Columncode });
                }
            }
            foreach (Bill_gridColumn column in gridColumns)
            {
                if (!shown.Exists(c => c.Columncode == column.Columncode))
                {
                    lstHidden.Items.Add(column);
                }
            }
        }

        private void Move(ListBox from, ListBox to)
        {
            Bill_gridColumn column = from.SelectedItem as Bill_gridColumn;
            if (column == null)
            {
                return;
            }
            from.Items.Remove(column);
            to.Items.Add(column);
            SyncShown();
        }

        private void Shift(int step)
        {
            int index = lstShown.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= lstShown.Items.Count)
            {
                return;
            }
            object item = lstShown.Items[index];
            lstShown.Items.RemoveAt(index);
            lstShown.Items.Insert(index + step, item);
            lstShown.SelectedIndex = index + step;
            SyncShown();
        }

        private void SyncShown()
        {
            List<Bill_gridColumn> shown = _shown[CurrentGrid.Gridcode];
            shown.Clear();
            foreach (Bill_gridColumn column in lstShown.Items)
            {
                shown.Add(column);
            }
        }

        /// <summary>
        /// 保存：每个看过的列表按显示次序重写它的字段
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, List<Bill_gridColumn>> pair in _shown)
            {
                IList<Bill_gridColumn> columns = new List<Bill_gridColumn>();
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    Bill_gridColumn column = pair.Value[i].Clone();
                    column.Sortindex = i;
                    column.Modifytime = DateTime.Now;
                    columns.Add(column);
                }
                Presenter.Save(columns, pair.Key);
            }
            DialogResult = DialogResult.OK;
        }
    }

}
