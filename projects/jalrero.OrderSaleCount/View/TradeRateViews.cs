// The batch rating dialogs of BatchTradeRatePresenter (part 065): 批量评价, 选择评价模板 and 编辑评价模板. No part of this tool holds them; written
// in their plainest form from the presenter's calls, after the 1688 tool's written BatchTradeRateView (projects/jalrero.IxvonexOrderPrint/View/DialogViews.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 批量评价：所选订单，评价等级与内容（可从模板选，可存为模板），评价后显示每单的结果
    /// </summary>
    public class BatchTradeRateView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly ComboBox cmbLevel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(50, 8), Width = 80 };
        private readonly TextBox txtContent = new TextBox { Location = new Point(140, 8), Width = 330 };
        private readonly CheckBox chkSave = new CheckBox { Text = "存为模板", Location = new Point(480, 8), AutoSize = true };
        private readonly Label lblInfo = new Label { Location = new Point(10, 45), Size = new Size(460, 20) };
        private readonly Button btnRate = new Button { Text = "评价", Location = new Point(480, 40), Width = 75 };
        private IList<BatchTradeRateViewEntity> _entities = new List<BatchTradeRateViewEntity>();

        /// <summary>
        /// 正在评价（评价期间关闭即停止）
        /// </summary>
        public bool IsTradeRate;

        public IBatchTradeRatePresenter Presenter { get; set; }

        public BatchTradeRateView()
        {
            Text = "批量评价";
            ClientSize = new Size(660, 400);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("shop", "网店");
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("buyerNick", "买家");
            dgvOrders.Columns.Add("itemName", "商品");
            dgvOrders.Columns.Add("appraise", "评价状态");
            Panel top = new Panel { Dock = DockStyle.Top, Height = 72 };
            top.Controls.Add(new Label { Text = "评价", Location = new Point(10, 11), AutoSize = true });
            Button btnTemplate = new Button { Text = "模板", Location = new Point(565, 40), Width = 75 };
            btnTemplate.Click += delegate
            {
                SelectTradeRateTemplateView select = new SelectTradeRateTemplateView { Presenter = Presenter };
                select.BindView(Presenter.GetAllTemplate());
                if (select.ShowDialog() == DialogResult.OK && select.Selected != null)
                {
                    cmbLevel.SelectedValue = select.Selected.Appraiselevel.ToString();
                    txtContent.Text = select.Selected.Appraisecontent;
                }
            };
            top.Controls.AddRange(new Control[] { cmbLevel, txtContent, chkSave, lblInfo, btnRate, btnTemplate });
            Controls.Add(dgvOrders);
            Controls.Add(top);
            cmbLevel.DisplayMember = "Name";
            cmbLevel.ValueMember = "Value";
            cmbLevel.DataSource = new List<Bean> { new Bean("好评", "3"), new Bean("中评", "2"), new Bean("差评", "1") };
            btnRate.Click += btnRate_Click;
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (IsTradeRate)
                {
                    Presenter.StopTradeRate();
                    e.Cancel = true;
                }
            };
        }

        public void BindView(int cannotTradeRateCount, IList<BatchTradeRateViewEntity> entities)
        {
            _entities = entities ?? new List<BatchTradeRateViewEntity>();
            dgvOrders.Rows.Clear();
            foreach (BatchTradeRateViewEntity entity in _entities)
            {
                dgvOrders.Rows.Add(entity.ShopName, entity.OrderCode, entity.BuyerNick, entity.ItemName, entity.appraiseName);
            }
            btnRate.Enabled = true;
            lblInfo.Text = "共" + _entities.Count + "个订单可以评价" + (cannotTradeRateCount > 0 ? "，" + cannotTradeRateCount + "个订单不能评价" : string.Empty);
        }

        public void InitialView(string taskInfo, int maxValue, int curValue)
        {
            btnRate.Enabled = false;
            lblInfo.Text = taskInfo;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            lblInfo.Text = progressInfo;
        }

        public void RefreshOrderView(List<TradeRateStateEntity> listState)
        {
            foreach (TradeRateStateEntity state in listState)
            {
                for (int i = 0; i < _entities.Count; i++)
                {
                    if (_entities[i].OrderId == state.orderId)
                    {
                        dgvOrders.Rows[i].Cells["appraise"].Value = state.Success ? "评价成功" : "评价失败：" + state.Errors;
                    }
                }
            }
        }

        private void btnRate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtContent.Text.Trim()))
            {
                XtraMessageBox.Show("请填写评价内容！", "提示信息");
                return;
            }
            int level = DataConvert.ToInt(cmbLevel.SelectedValue);
            if (chkSave.Checked)
            {
                Presenter.SaveTemplate(new Bill_appraiseTemplate { Appraiselevel = level, Appraisecontent = txtContent.Text.Trim(), Modifytime = DateTime.Now });
            }
            List<Bill_order> listOrder = new List<Bill_order>();
            foreach (BatchTradeRateViewEntity entity in _entities)
            {
                listOrder.Add(new Bill_order { Id = entity.OrderId, Shopid = entity.ShopId, Ordercode = entity.OrderCode });
            }
            Presenter.TradeRate(listOrder, (AppraiseLevelEnum)level, txtContent.Text.Trim());
        }
    }

    /// <summary>
    /// 选择评价模板：模板列表，新增、删除，选中的模板带回批量评价
    /// </summary>
    public class SelectTradeRateTemplateView : XtraForm
    {
        private readonly ListBox lstTemplate = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Appraisecontent" };

        public IBatchTradeRatePresenter Presenter { get; set; }

        public Bill_appraiseTemplate Selected
        {
            get { return lstTemplate.SelectedItem as Bill_appraiseTemplate; }
        }

        public SelectTradeRateTemplateView()
        {
            Text = "选择评价模板";
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterParent;
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnAdd = new Button { Text = "新增", Location = new Point(10, 8), Width = 75 };
            Button btnDelete = new Button { Text = "删除", Location = new Point(95, 8), Width = 75 };
            Button btnOk = new Button { Text = "确定", Location = new Point(330, 8), Width = 75, DialogResult = DialogResult.OK };
            btnAdd.Click += delegate
            {
                new EditTradeRateTemplateView { Presenter = Presenter }.ShowDialog();
                BindView(Presenter.GetAllTemplate());
            };
            btnDelete.Click += delegate
            {
                if (Selected != null)
                {
                    Presenter.DeleteTemplateById(Selected.Id);
                    BindView(Presenter.GetAllTemplate());
                }
            };
            bottom.Controls.AddRange(new Control[] { btnAdd, btnDelete, btnOk });
            Controls.Add(lstTemplate);
            Controls.Add(bottom);
        }

        public void BindView(IList<Bill_appraiseTemplate> listTemplate)
        {
            lstTemplate.DataSource = new List<Bill_appraiseTemplate>(listTemplate);
        }
    }

    /// <summary>
    /// 编辑评价模板：等级与内容，保存
    /// </summary>
    public class EditTradeRateTemplateView : XtraForm
    {
        private readonly ComboBox cmbLevel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 80, DisplayMember = "Name", ValueMember = "Value" };
        private readonly TextBox txtContent = new TextBox { Location = new Point(100, 10), Width = 300 };

        public IBatchTradeRatePresenter Presenter { get; set; }

        public EditTradeRateTemplateView()
        {
            Text = "编辑评价模板";
            ClientSize = new Size(420, 80);
            StartPosition = FormStartPosition.CenterParent;
            cmbLevel.DataSource = new List<Bean> { new Bean("好评", "3"), new Bean("中评", "2"), new Bean("差评", "1") };
            Button btnSave = new Button { Text = "保存", Location = new Point(325, 45), Width = 75 };
            btnSave.Click += delegate
            {
                Presenter.SaveTemplate(new Bill_appraiseTemplate { Appraiselevel = DataConvert.ToInt(cmbLevel.SelectedValue), Appraisecontent = txtContent.Text.Trim(), Modifytime = DateTime.Now });
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { cmbLevel, txtContent, btnSave });
        }
    }
}
