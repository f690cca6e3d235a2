// 批量评价's template dialogs of BatchTradeRatePresenter (GetAllTemplate, SaveTemplate, DeleteTemplateById); no part of this tool holds them,
// written in their plainest form after the Pinduoduo tool's (part 236): SelectTradeRateTemplateView (the rating texts: 新增, 编辑, 删除,
// 设为默认, 确定 takes the chosen one) and EditTradeRateTemplateView (a text's rating and content).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    /// <summary>
    /// 选择评价模板
    /// </summary>
    public class SelectTradeRateTemplateView : XtraForm
    {
        public readonly DataGridView dgvTemplate = new DataGridView { Name = "dgvTemplate", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public Presenter.BatchTradeRatePresenter Presenter { get; set; }

        public Bill_appraiseTemplate Selected
        {
            get { return dgvTemplate.CurrentRow == null ? null : (Bill_appraiseTemplate)dgvTemplate.CurrentRow.Tag; }
        }

        public SelectTradeRateTemplateView()
        {
            Text = "选择评价模板";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            Icon = ToolServer.ToolBoxIcon;
            dgvTemplate.Columns.Add("apraiseLevelName", "评价");
            dgvTemplate.Columns.Add("apraisecontent", "评价内容");
            dgvTemplate.Columns.Add("isDefault", "默认");
            dgvTemplate.Columns[1].FillWeight = 400;
            FlowLayoutPanel plButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(5) };
            foreach (string button in new[] { "btnNew:新增", "btnEdit:编辑", "btnDelete:删除", "btnDefault:设为默认", "btnConfirm:确定", "btnCancel:取消" })
            {
                SimpleButton btn = new SimpleButton { Name = button.Split(':')[0], Text = button.Split(':')[1] };
                btn.Click += Button_Click;
                plButtons.Controls.Add(btn);
            }
            Controls.Add(dgvTemplate);
            Controls.Add(plButtons);
            Load += delegate { BindView(Presenter.GetAllTemplate()); };
        }

        public void BindView(IList<Bill_appraiseTemplate> listTemplate)
        {
            dgvTemplate.Rows.Clear();
            foreach (Bill_appraiseTemplate template in listTemplate)
            {
                dgvTemplate.Rows[dgvTemplate.Rows.Add(new[] { "好评", "中评", "差评" }[BatchTradeRateView.IndexOf(template.Appraiselevel)], template.Appraisecontent, template.IsDefault ? "默认" : "")].Tag = template;
            }
        }

        private void Button_Click(object sender, System.EventArgs e)
        {
            string name = ((Control)sender).Name;
            Bill_appraiseTemplate selected = Selected;
            if (name == "btnCancel")
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (name != "btnNew" && selected == null)
            {
                XtraMessageBox.Show("请选择评价模板", "操作提示");
                return;
            }
            if (name == "btnConfirm")
            {
                DialogResult = DialogResult.OK;
                return;
            }
            if (name == "btnDelete")
            {
                if (XtraMessageBox.Show("您真的要删除该评价模板吗?", "操作提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                Presenter.DeleteTemplateById(selected.Id);
            }
            else if (name == "btnDefault")
            {
                // 只有一个默认模板：设为默认时取消其他模板的默认
                foreach (DataGridViewRow row in dgvTemplate.Rows)
                {
                    Bill_appraiseTemplate template = (Bill_appraiseTemplate)row.Tag;
                    if (template.IsDefault || template == selected)
                    {
                        template.IsDefault = template == selected;
                        Presenter.SaveTemplate(template);
                    }
                }
            }
            else
            {
                using (EditTradeRateTemplateView edit = new EditTradeRateTemplateView(name == "btnNew" ? new Bill_appraiseTemplate { Appraiselevel = 3 } : selected) { Presenter = Presenter })
                {
                    edit.ShowDialog(this);
                }
            }
            BindView(Presenter.GetAllTemplate());
        }
    }

    /// <summary>
    /// 新增/编辑评价模板
    /// </summary>
    public class EditTradeRateTemplateView : XtraForm
    {
        public readonly ComboBox cmbLevel = new ComboBox { Name = "cmbLevel", Location = new Point(80, 12), Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly TextBox rtbContent = new TextBox { Name = "rtbContent", Location = new Point(80, 42), Size = new Size(330, 80), Multiline = true, MaxLength = 150 };
        private readonly Bill_appraiseTemplate _template;

        public Presenter.BatchTradeRatePresenter Presenter { get; set; }

        public EditTradeRateTemplateView(Bill_appraiseTemplate template)
        {
            _template = template;
            Text = "评价模板";
            ClientSize = new Size(425, 170);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = ToolServer.ToolBoxIcon;
            cmbLevel.Items.AddRange(new object[] { "好评", "中评", "差评" });
            cmbLevel.SelectedIndex = BatchTradeRateView.IndexOf(template.Appraiselevel);
            rtbContent.Text = template.Appraisecontent;
            SimpleButton btnEdit = new SimpleButton { Name = "btnEdit", Text = "确定", Location = new Point(254, 134) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(335, 134), DialogResult = DialogResult.Cancel };
            btnEdit.Click += delegate
            {
                if (rtbContent.Text.Trim() == "")
                {
                    XtraMessageBox.Show("请输入评价内容", "操作提示");
                    return;
                }
                _template.Appraiselevel = 3 - cmbLevel.SelectedIndex;
                _template.Appraisecontent = rtbContent.Text.Trim();
                Presenter.SaveTemplate(_template);
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { new Label { Text = "评分", Location = new Point(12, 15), AutoSize = true }, cmbLevel,
                new Label { Text = "评价内容", Location = new Point(12, 45), AutoSize = true }, rtbContent, btnEdit, btnCancel });
        }
    }
}
