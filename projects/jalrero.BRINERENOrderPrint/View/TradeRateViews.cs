// The rating dialogs of BatchTradeRatePresenter (part 169; no part of this tool holds them), in their plainest form after the Pinduoduo tool's
// copies (part 236): BatchTradeRateView (the orders to rate, the rating and its text, 选择模板, 评价 with its progress, 停止),
// SelectTradeRateTemplateView (the rating templates: 新增, 修改, 删除, 确定 takes the chosen one) and EditTradeRateTemplateView (a template's
// rating, text and default mark, 保存).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.View
{
    public class BatchTradeRateView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(12, 12), Size = new Size(620, 220), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Label lblInfo = new Label { Location = new Point(12, 240), AutoSize = true };
        private readonly ComboBox cmbLevel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 262), Width = 100 };
        private readonly TextBox txtContent = new TextBox { Location = new Point(12, 292), Size = new Size(620, 50), Multiline = true };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 352), Size = new Size(360, 20) };
        private readonly Label lblProgress = new Label { Location = new Point(12, 377), AutoSize = true };

        public IBatchTradeRatePresenter Presenter { get; set; }

        /// <summary>
        /// 是否正在评价
        /// </summary>
        public bool IsTradeRate { get; set; }

        public BatchTradeRateView()
        {
            Text = "批量评价";
            ClientSize = new Size(645, 405);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (string header in new[] { "订单编号", "网店", "买家", "商品", "订单状态", "评价状态", "评价结果" })
            {
                dgvOrders.Columns.Add(header, header);
            }
            cmbLevel.Items.AddRange(new object[] { "好评", "中评", "差评" });
            cmbLevel.SelectedIndex = 0;
            SimpleButton btnTemplate = new SimpleButton { Text = "选择模板", Location = new Point(180, 260), Size = new Size(80, 25) };
            SimpleButton btnRate = new SimpleButton { Text = "评价", Location = new Point(390, 350), Size = new Size(75, 25) };
            SimpleButton btnStop = new SimpleButton { Text = "停止", Location = new Point(473, 350), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(556, 350), Size = new Size(75, 25) };
            btnTemplate.Click += btnTemplate_Click;
            btnRate.Click += btnRate_Click;
            btnStop.Click += delegate { Presenter.StopTradeRate(); };
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { dgvOrders, lblInfo, new Label { Text = "评价", Location = new Point(12, 266), AutoSize = true }, cmbLevel, btnTemplate, txtContent,
                progressBar, lblProgress, btnRate, btnStop, btnClose });
        }

        /// <summary>
        /// 评价等级：好评、中评、差评
        /// </summary>
        internal static AppraiseLevelEnum LevelOf(int index)
        {
            return index == 1 ? AppraiseLevelEnum.three : index == 2 ? AppraiseLevelEnum.one : AppraiseLevelEnum.five;
        }

        internal static int IndexOf(int level)
        {
            return level >= (int)AppraiseLevelEnum.four ? 0 : level == (int)AppraiseLevelEnum.three ? 1 : 2;
        }

        public void BindView(int cannotTradeRateCount, IList<BatchTradeRateViewEntity> listItem)
        {
            dgvOrders.Rows.Clear();
            foreach (BatchTradeRateViewEntity item in listItem ?? new List<BatchTradeRateViewEntity>())
            {
                int row = dgvOrders.Rows.Add(item.OrderCode, item.ShopName, item.BuyerNick, item.ItemName, item.OrderState, item.appraiseName, string.Empty);
                dgvOrders.Rows[row].Tag = item;
            }
            lblInfo.Text = "可评价订单" + dgvOrders.Rows.Count + "个" + (cannotTradeRateCount > 0 ? "，" + cannotTradeRateCount + "个订单还未发货，不能评价" : string.Empty);
            foreach (Bill_appraiseTemplate template in Presenter.GetAllTemplate())
            {
                if (template.IsDefault)
                {
                    UseTemplate(template);
                }
            }
        }

        private void UseTemplate(Bill_appraiseTemplate template)
        {
            txtContent.Text = template.Appraisecontent;
            cmbLevel.SelectedIndex = IndexOf(template.Appraiselevel);
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            using (SelectTradeRateTemplateView view = new SelectTradeRateTemplateView { Presenter = Presenter })
            {
                view.BindView(Presenter.GetAllTemplate());
                if (view.ShowDialog() == DialogResult.OK && view.SelectedTemplate != null)
                {
                    UseTemplate(view.SelectedTemplate);
                }
            }
        }

        private void btnRate_Click(object sender, EventArgs e)
        {
            if (IsTradeRate)
            {
                return;
            }
            if (txtContent.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请填写评价内容！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                BatchTradeRateViewEntity item = (BatchTradeRateViewEntity)row.Tag;
                orders.Add(new Bill_order { Id = item.OrderId, Shopid = item.ShopId, Ordercode = item.OrderCode });
            }
            Presenter.TradeRate(orders, LevelOf(cmbLevel.SelectedIndex), txtContent.Text.Trim());
        }

        public void InitialView(string taskInfo, int maxValue, int minValue = 0)
        {
            progressBar.Minimum = minValue;
            progressBar.Maximum = Math.Max(maxValue, minValue + 1);
            progressBar.Value = minValue;
            lblProgress.Text = taskInfo;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            progressBar.Value = Math.Min(Math.Max(curValue, progressBar.Minimum), progressBar.Maximum);
            lblProgress.Text = progressInfo;
        }

        public void RefreshOrderView(List<TradeRateStateEntity> listTradeState)
        {
            foreach (TradeRateStateEntity state in listTradeState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    if (((BatchTradeRateViewEntity)row.Tag).OrderId == state.orderId)
                    {
                        row.Cells[5].Value = state.Success ? "已评价" : row.Cells[5].Value;
                        row.Cells[6].Value = state.Success ? "评价成功" : state.Errors;
                    }
                }
            }
        }
    }

    public class SelectTradeRateTemplateView : XtraForm
    {
        private readonly ListBox lstTemplates = new ListBox { Location = new Point(12, 12), Size = new Size(400, 200), DisplayMember = "Appraisecontent" };

        public IBatchTradeRatePresenter Presenter { get; set; }

        /// <summary>
        /// 选中的模板
        /// </summary>
        public Bill_appraiseTemplate SelectedTemplate
        {
            get { return lstTemplates.SelectedItem as Bill_appraiseTemplate; }
        }

        public SelectTradeRateTemplateView()
        {
            Text = "选择评价模板";
            ClientSize = new Size(510, 225);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnAdd = new SimpleButton { Text = "新增", Location = new Point(425, 12), Size = new Size(75, 25) };
            SimpleButton btnEdit = new SimpleButton { Text = "修改", Location = new Point(425, 45), Size = new Size(75, 25) };
            SimpleButton btnDelete = new SimpleButton { Text = "删除", Location = new Point(425, 78), Size = new Size(75, 25) };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(425, 187), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            btnAdd.Click += delegate { Edit(null); };
            btnEdit.Click += delegate
            {
                if (SelectedTemplate != null)
                {
                    Edit(SelectedTemplate);
                }
            };
            btnDelete.Click += delegate
            {
                if (SelectedTemplate != null && XtraMessageBox.Show("确定删除选中的模板？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Presenter.DeleteTemplateById(SelectedTemplate.Id);
                    BindView(Presenter.GetAllTemplate());
                }
            };
            Controls.AddRange(new Control[] { lstTemplates, btnAdd, btnEdit, btnDelete, btnOk });
            AcceptButton = btnOk;
        }

        public void BindView(IList<Bill_appraiseTemplate> listTemplate)
        {
            lstTemplates.DataSource = new List<Bill_appraiseTemplate>(listTemplate);
        }

        private void Edit(Bill_appraiseTemplate template)
        {
            using (EditTradeRateTemplateView view = template == null ? new EditTradeRateTemplateView() : new EditTradeRateTemplateView(template))
            {
                view.Presenter = Presenter;
                if (view.ShowDialog() == DialogResult.OK)
                {
                    BindView(Presenter.GetAllTemplate());
                }
            }
        }
    }

    public class EditTradeRateTemplateView : XtraForm
    {
        private readonly Bill_appraiseTemplate _template;
        private readonly ComboBox cmbLevel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 12), Width = 100 };
        private readonly CheckBox chkDefault = new CheckBox { Text = "默认模板", Location = new Point(180, 12), AutoSize = true };
        private readonly TextBox txtContent = new TextBox { Location = new Point(12, 45), Size = new Size(400, 90), Multiline = true };

        public IBatchTradeRatePresenter Presenter { get; set; }

        public EditTradeRateTemplateView()
            : this(new Bill_appraiseTemplate { Appraiselevel = (int)AppraiseLevelEnum.five })
        {
        }

        public EditTradeRateTemplateView(Bill_appraiseTemplate template)
        {
            _template = template;
            Text = template.Id > 0 ? "修改评价模板" : "新增评价模板";
            ClientSize = new Size(425, 180);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            cmbLevel.Items.AddRange(new object[] { "好评", "中评", "差评" });
            cmbLevel.SelectedIndex = BatchTradeRateView.IndexOf(template.Appraiselevel);
            chkDefault.Checked = template.IsDefault;
            txtContent.Text = template.Appraisecontent;
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(255, 145), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(337, 145), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { new Label { Text = "评价", Location = new Point(12, 16), AutoSize = true }, cmbLevel, chkDefault, txtContent, btnSave, btnCancel });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtContent.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请填写评价内容！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (chkDefault.Checked)
            {
                foreach (Bill_appraiseTemplate other in Presenter.GetAllTemplate())
                {
                    if (other.IsDefault && other.Id != _template.Id)
                    {
                        other.IsDefault = false;
                        Presenter.SaveTemplate(other);
                    }
                }
            }
            _template.Appraiselevel = (int)BatchTradeRateView.LevelOf(cmbLevel.SelectedIndex);
            _template.Appraisecontent = txtContent.Text.Trim();
            _template.IsDefault = chkDefault.Checked;
            Presenter.SaveTemplate(_template);
            DialogResult = DialogResult.OK;
        }
    }
}
