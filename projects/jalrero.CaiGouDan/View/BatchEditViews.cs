// The 批量修改 dialogs (打印信息, 发货人信息, 卖家备注) and 批量评价 (its 选择模板 in TradeRateTemplateViews.cs) of the presenters of the same
// names; no part of this tool holds them (the Taobao tool's, part 137 and its written copies, are designer forms of many more controls), written in their plainest form from those presenters' calls:
// the chosen purchase orders in a list, what is set above it, 确定/取消 below.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    /// <summary>
    /// 选中的采购单列表（采购单编号、商品名称、分销商、收货人与各对话框自己的列）与设置、确定、取消
    /// </summary>
    public class BatchEditOrdersView : XtraForm
    {
        public readonly DataGridView dgvOrders = new DataGridView { Name = "dgvOrders", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        protected readonly FlowLayoutPanel plSetting = new FlowLayoutPanel { Name = "plSetting", Dock = DockStyle.Top, Height = 36, Padding = new Padding(5) };
        protected readonly SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "确定" };
        protected IList<Bill_order> _billOrdersList = new List<Bill_order>();

        public BatchEditOrdersView(string text, params string[] columns)
        {
            Text = text;
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            foreach (string column in new[] { "ordercode:采购单编号", "productName:商品名称", "buyernick:分销商", "receivername:收货人" }.Concat(columns))
            {
                dgvOrders.Columns.Add(column.Split(':')[0], column.Split(':')[1]);
            }
            dgvOrders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SimpleButton btnCancel = new SimpleButton { Text = "取消" };
            btnOk.Click += delegate { if (OnOk()) DialogResult = DialogResult.OK; };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            FlowLayoutPanel plButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(5) };
            plButtons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(dgvOrders);
            Controls.Add(plSetting);
            Controls.Add(plButtons);
            Icon = ToolServer.ToolBoxIcon;
        }

        protected void BindOrders(IList<Bill_order> orders, Dictionary<int, string> productNames)
        {
            _billOrdersList = orders ?? new List<Bill_order>();
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in _billOrdersList)
            {
                DataGridViewRow row = dgvOrders.Rows[dgvOrders.Rows.Add(order.Ordercode, productNames != null && productNames.ContainsKey(order.Id) ? productNames[order.Id] : order.Productname, order.Buyernick, order.Receivername)];
                row.Tag = order;
                BindRow(row, order);
            }
        }

        protected virtual void BindRow(DataGridViewRow row, Bill_order order)
        {
        }

        /// <summary>
        /// 确定：保存成功时关闭对话框
        /// </summary>
        protected virtual bool OnOk()
        {
            return true;
        }

        protected void AddSetting(string label, Control control)
        {
            plSetting.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            plSetting.Controls.Add(control);
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("没有可修改的采购单，请重新选择。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    public class BatchEditPrintInfoView : BatchEditOrdersView
    {
        public readonly ComboBox cmbPrinter = new ComboBox { Name = "cmbPrinter", Width = 150 };
        public readonly ComboBox cmbShipTemplate = new ComboBox { Name = "cmbShipTemplate", Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly TextBox txtLogisticsNo = new TextBox { Name = "txtLogisticsNo", Width = 140 };

        public BatchEditPrintInfoView() : base("批量修改打印信息", "logisticsPrinter:打印机", "logisticsPrintTmpName:快递模板", "logisticsNo:运单号", "isLogisticsPrinted:快递单")
        {
            AddSetting("打印机", cmbPrinter);
            AddSetting("快递模板", cmbShipTemplate);
            AddSetting("起始运单号", txtLogisticsNo);
        }

        public Presenter.BatchEditPrintInfoPresenter Presenter { get; set; }

        public void BindView(IList<Bill_order> orders, Dictionary<int, string> productNames, IList<Sys_shipTemplate> templates, IList<string> printers)
        {
            cmbPrinter.Items.Clear();
            cmbPrinter.Items.AddRange(printers.Cast<object>().ToArray());
            cmbShipTemplate.DisplayMember = "ShipTemplateName";
            cmbShipTemplate.DataSource = templates;
            BindOrders(orders, productNames);
        }

        protected override void BindRow(DataGridViewRow row, Bill_order order)
        {
            row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
            row.Cells["logisticsPrintTmpName"].Value = order.Logisticsprinttmpname;
            row.Cells["logisticsNo"].Value = order.Logisticsno;
            // Any nonzero value counts as printed.
            row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
        }

        /// <summary>
        /// 打印机与快递模板（及其快递公司）给每个采购单；填了起始运单号时按列表顺序依次加一
        /// </summary>
        protected override bool OnOk()
        {
            Sys_shipTemplate template = cmbShipTemplate.SelectedItem as Sys_shipTemplate;
            string logisticsNo = txtLogisticsNo.Text.Trim();
            if (template == null || string.IsNullOrEmpty(cmbPrinter.Text))
            {
                XtraMessageBox.Show("请选择打印机和快递模板", "操作提示");
                return false;
            }
            string prefix = new string(logisticsNo.TakeWhile(c => !char.IsDigit(c)).ToArray());
            long number = DataConvert.ToLong(logisticsNo.Substring(prefix.Length));
            if (logisticsNo.Length > 0 && number == 0)
            {
                XtraMessageBox.Show("起始运单号必须以数字结尾", "操作提示");
                return false;
            }
            foreach (Bill_order order in _billOrdersList)
            {
                order.Logisticsprinter = cmbPrinter.Text;
                order.Logisticsprinttmpid = template.Id;
                order.Logisticsprinttmpname = template.ShipTemplateName;
                order.Logisticscompany = template.Shipcompanyname;
                order.Logisticscompanyid = template.Shipcompanyid;
                if (logisticsNo.Length > 0)
                {
                    order.Logisticsno = prefix + (number++).ToString().PadLeft(logisticsNo.Length - prefix.Length, '0');
                }
            }
            Presenter.OnUpdateBill(_billOrdersList);
            return true;
        }

        public DialogResult ShowChoose()
        {
            return XtraMessageBox.Show("选中的采购单中有已打印快递单的采购单，是否一起修改？", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    public class BatchEditSalerInfoView : BatchEditOrdersView
    {
        public readonly ComboBox cmbSaler = new ComboBox { Name = "cmbSaler", Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };

        public BatchEditSalerInfoView() : base("批量修改发货人信息", "contact:发货人姓名", "address:发货人所在地")
        {
            AddSetting("发货人", cmbSaler);
        }

        public Presenter.BatchEditSalerInfoPresenter Presenter { get; set; }

        public void BindView(IList<Bill_order> orders, Dictionary<int, string> productNames, IList<Bill_deliveryAddress> addresses)
        {
            cmbSaler.DisplayMember = "Name";
            cmbSaler.ValueMember = "Value";
            cmbSaler.DataSource = addresses.Select(a => new Bean(a.Contact + " " + a.Province + a.City + a.District + a.Streetaddress, a.Id.ToString())).ToList();
            _addresses = addresses;
            BindOrders(orders, productNames);
        }

        private IList<Bill_deliveryAddress> _addresses = new List<Bill_deliveryAddress>();

        protected override void BindRow(DataGridViewRow row, Bill_order order)
        {
            Bill_deliveryAddress saler = _addresses.FirstOrDefault(a => a.Id == order.Deliveryaddressid);
            row.Cells["contact"].Value = saler == null ? "" : saler.Contact;
            row.Cells["address"].Value = order.Deliveryaddress;
        }

        protected override bool OnOk()
        {
            if (cmbSaler.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择发货人（在发货人管理中添加）", "操作提示");
                return false;
            }
            Presenter.OnUpdateSaler(_billOrdersList, _addresses[cmbSaler.SelectedIndex]);
            return true;
        }
    }

    public class BatchEditSellerNoteView : BatchEditOrdersView
    {
        public readonly TextBox txtRemark = new TextBox { Name = "txtRemark", Width = 380, MaxLength = 250 };
        public readonly ComboBox cmbFlag = new ComboBox { Name = "cmbFlag", Width = 60, DropDownStyle = ComboBoxStyle.DropDownList };

        public BatchEditSellerNoteView() : base("批量修改卖家备注", "note:备注内容")
        {
            cmbFlag.Items.AddRange(new object[] { "无", "红", "黄", "绿", "蓝", "紫" });
            cmbFlag.SelectedIndex = 0;
            AddSetting("备注标记", cmbFlag);
            AddSetting("备注内容", txtRemark);
        }

        public Presenter.BatchEditSellerNotePresenter Presenter { get; set; }

        public void BindView(IList<Bill_order> orders, Dictionary<int, string> productNames)
        {
            BindOrders(orders, productNames);
        }

        protected override void BindRow(DataGridViewRow row, Bill_order order)
        {
            row.Cells["note"].Value = order.Orderremark;
        }

        /// <summary>
        /// 备注与标记给每个采购单，保存并同步到网店
        /// </summary>
        protected override bool OnOk()
        {
            foreach (Bill_order order in _billOrdersList)
            {
                order.Orderremark = txtRemark.Text.Trim();
                order.Orderremarkflag = cmbFlag.SelectedIndex;
            }
            Presenter.OnUpdateRemark(_billOrdersList);
            return true;
        }
    }

    public class BatchTradeRateView : BatchEditOrdersView
    {
        public readonly ComboBox cmbResult = new ComboBox { Name = "cmbResult", Width = 70, DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly TextBox txtContent = new TextBox { Name = "txtContent", Width = 380, MaxLength = 150 };
        private readonly Label lblInfo = new Label { Dock = DockStyle.Bottom, Height = 20 };
        /// <summary>
        /// 当前评价模板（默认的或选中的；没有时评价内容存为新模板）
        /// </summary>
        private Bill_appraiseTemplate _template = new Bill_appraiseTemplate();

        public BatchTradeRateView() : base("批量评价", "appraiseState:评价状态")
        {
            cmbResult.Items.AddRange(new object[] { "好评", "中评", "差评" });
            cmbResult.SelectedIndex = 0;
            AddSetting("评价", cmbResult);
            AddSetting("评价内容", txtContent);
            SimpleButton btnTemplate = new SimpleButton { Name = "btnTemplate", Text = "选择模板" };
            btnTemplate.Click += delegate
            {
                using (SelectTradeRateTemplateView select = new SelectTradeRateTemplateView { Presenter = Presenter })
                {
                    if (select.ShowDialog(this) == DialogResult.OK)
                    {
                        UseTemplate(select.Selected);
                    }
                }
            };
            plSetting.Controls.Add(btnTemplate);
            btnOk.Text = "评价";
            Controls.Add(lblInfo);
        }

        public Presenter.BatchTradeRatePresenter Presenter { get; set; }

        /// <summary>
        /// 评价等级（3 好评、2 中评、1 差评）在评价框中的位置
        /// </summary>
        internal static int IndexOf(int appraiseLevel)
        {
            return appraiseLevel >= 1 && appraiseLevel <= 3 ? 3 - appraiseLevel : 0;
        }

        public void BindView(int cannotTradeRateCount, IList<Bill_order> orders)
        {
            BindOrders(orders, null);
            lblInfo.Text = cannotTradeRateCount > 0 ? "已过滤" + cannotTradeRateCount + "条不能评价的采购单（只有采购成功且未评价的才能评价）" : "";
            UseTemplate(Presenter.GetAllTemplate().FirstOrDefault(t => t.IsDefault));
        }

        private void UseTemplate(Bill_appraiseTemplate template)
        {
            if (template != null)
            {
                _template = template;
                cmbResult.SelectedIndex = IndexOf(template.Appraiselevel);
                txtContent.Text = template.Appraisecontent;
            }
        }

        protected override void BindRow(DataGridViewRow row, Bill_order order)
        {
            row.Cells["appraiseState"].Value = order.Appraisestate == (int)AppraiseStateEnum.RATE_SELLER || order.Appraisestate == (int)AppraiseStateEnum.RATE_BUYER_SELLER ? "已评价" : "未评价";
        }

        /// <summary>
        /// 评价后留在对话框，显示每单的结果；所用的等级与内容先存入当前模板
        /// </summary>
        protected override bool OnOk()
        {
            if (txtContent.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请输入评价内容", "操作提示");
                return false;
            }
            _template.Appraiselevel = 3 - cmbResult.SelectedIndex;
            _template.Appraisecontent = txtContent.Text.Trim();
            Presenter.SaveTemplate(_template);
            Presenter.TradeRate(_billOrdersList, new[] { "good", "neutral", "bad" }[cmbResult.SelectedIndex], txtContent.Text.Trim());
            return false;
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message, "操作提示");
        }

        public void RefreshOrderView(List<TradeRateStateEntity> states)
        {
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                TradeRateStateEntity state = states.FirstOrDefault(s => s.orderId == ((Bill_order)row.Tag).Id);
                if (state != null)
                {
                    row.Cells["appraiseState"].Value = state.Success ? "评价成功" : "评价失败：" + state.Errors;
                }
            }
        }
    }
}
