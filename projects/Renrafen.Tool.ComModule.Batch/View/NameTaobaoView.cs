// Renrafen.Tool.ComModule.Batch.View.NameTaobaoView: the batch title edit window of Taobao items (INameTaobaoView, which no part holds), in its plainest working form: the chosen items, the three ways of changing their titles, preview, reset, save.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝宝贝标题批量修改窗口
    /// </summary>
    public class NameTaobaoView : Form, INameTaobaoView
    {
        private readonly DataGridView dgvItems = new DataGridView();
        private readonly RadioButton rdoAdd = new RadioButton();
        private readonly RadioButton rdoFindAndReplace = new RadioButton();
        private readonly RadioButton rdoReplaceAll = new RadioButton();
        private readonly TextBox txtPrefix = new TextBox();
        private readonly TextBox txtSuffix = new TextBox();
        private readonly TextBox txtFind = new TextBox();
        private readonly TextBox txtReplace = new TextBox();
        private readonly TextBox txtNewName = new TextBox();
        private readonly Label lblMes = new Label();

        public INameTaobaoPresenter NameTaobaoPresenter { get; set; }

        public NameTaobaoView()
        {
            Text = "批量修改宝贝标题";
            Width = 760;
            Height = 520;
            StartPosition = FormStartPosition.CenterParent;
            dgvItems.SetBounds(10, 10, 725, 270);
            dgvItems.AllowUserToAddRows = false;
            dgvItems.ReadOnly = true;
            dgvItems.Columns.Add("itemName", "宝贝标题");
            dgvItems.Columns.Add("editedValue", "修改后");
            dgvItems.Columns.Add("editState", "状态");
            dgvItems.Columns[0].Width = 310;
            dgvItems.Columns[1].Width = 310;
            Controls.Add(dgvItems);
            AddRow(290, rdoAdd, "添加", NameTaobaoViewEntity.ChangeTypeEnum.Add, "前缀", txtPrefix, "后缀", txtSuffix);
            AddRow(320, rdoFindAndReplace, "查找替换", NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace, "查找", txtFind, "替换为", txtReplace);
            AddRow(350, rdoReplaceAll, "全部替换", NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll, "新标题", txtNewName, null, null);
            lblMes.SetBounds(10, 385, 725, 40);
            Controls.Add(lblMes);
            AddButton(370, "预览", delegate { NameTaobaoPresenter.OnPreviewChange(GetViewEntity()); });
            AddButton(460, "重置", delegate { NameTaobaoPresenter.OnResetChange(); });
            AddButton(550, "保存", delegate { NameTaobaoPresenter.OnSaveChange(GetViewEntity()); });
            AddButton(640, "关闭", delegate { NameTaobaoPresenter.OnCloseView(); });
            ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum.None);
        }

        private void AddRow(int top, RadioButton radio, string text, NameTaobaoViewEntity.ChangeTypeEnum changeType, string label1, TextBox box1, string label2, TextBox box2)
        {
            radio.Text = text;
            radio.SetBounds(10, top, 100, 24);
            radio.CheckedChanged += delegate { if (radio.Checked) NameTaobaoPresenter.OnChangeEditType(changeType); };
            Controls.Add(radio);
            Controls.Add(new Label { Text = label1, Left = 120, Top = top + 4, Width = 50 });
            box1.SetBounds(170, top, label2 == null ? 560 : 230, 24);
            Controls.Add(box1);
            if (label2 != null)
            {
                Controls.Add(new Label { Text = label2, Left = 420, Top = top + 4, Width = 50 });
                box2.SetBounds(470, top, 260, 24);
                Controls.Add(box2);
            }
        }

        private void AddButton(int left, string text, EventHandler click)
        {
            Button button = new Button { Text = text, Left = left, Top = 435, Width = 85 };
            button.Click += click;
            Controls.Add(button);
        }

        private NameTaobaoViewEntity GetViewEntity()
        {
            NameTaobaoViewEntity viewEntity = new NameTaobaoViewEntity();
            viewEntity.ChangeType = rdoAdd.Checked ? NameTaobaoViewEntity.ChangeTypeEnum.Add
                : rdoFindAndReplace.Checked ? NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace
                : rdoReplaceAll.Checked ? NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll
                : NameTaobaoViewEntity.ChangeTypeEnum.None;
            viewEntity.Prefix = txtPrefix.Text;
            viewEntity.Suffix = txtSuffix.Text;
            viewEntity.FindText = txtFind.Text;
            viewEntity.ReplaceText = txtReplace.Text;
            viewEntity.NewItemName = txtNewName.Text;
            return viewEntity;
        }

        public void ShowView()
        {
            lblMes.Text = string.Empty;
            ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> items)
        {
            dgvItems.Rows.Clear();
            foreach (BatchItemViewEntity item in items)
            {
                dgvItems.Rows.Add(item.CurrentValue, string.Empty, string.Empty);
            }
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            dgvItems.Rows.Clear();
            foreach (BatchItemViewEntity item in items)
            {
                dgvItems.Rows.Add(item.CurrentValue, item.EditedValue, item.EditState == EditStateEnum.Fail ? "失败" : string.Empty);
            }
        }

        public void ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            txtPrefix.Enabled = txtSuffix.Enabled = changeType == NameTaobaoViewEntity.ChangeTypeEnum.Add;
            txtFind.Enabled = txtReplace.Enabled = changeType == NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace;
            txtNewName.Enabled = changeType == NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll;
        }

        public void ShowChangeResult(string errorInfo)
        {
            lblMes.Text = errorInfo;
        }

        public void ResetChange()
        {
            txtPrefix.Text = txtSuffix.Text = txtFind.Text = txtReplace.Text = txtNewName.Text = lblMes.Text = string.Empty;
        }

        public bool AskUser(string message)
        {
            return MessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel) == DialogResult.OK;
        }

        public void CloseView()
        {
            Close();
        }
    }
}
