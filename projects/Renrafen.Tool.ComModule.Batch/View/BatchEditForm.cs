// Renrafen.Tool.ComModule.Batch.View.BatchEditForm: what the module's written batch edit windows (title, price, stock; no part holds them) share, in its plainest working form: the chosen items with their current and edited values, a message line, the buttons.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 批量修改窗口：所选宝贝（当前值、修改后的值、状态）、提示信息、按钮
    /// </summary>
    public class BatchEditForm : Form
    {
        private readonly DataGridView dgvItems = new DataGridView();
        private readonly Label lblMes = new Label();
        private int _buttonLeft = 370;

        public BatchEditForm(string text)
        {
            Text = text;
            Width = 760;
            Height = 520;
            StartPosition = FormStartPosition.CenterParent;
            dgvItems.SetBounds(10, 10, 725, 270);
            dgvItems.AllowUserToAddRows = false;
            dgvItems.ReadOnly = true;
            dgvItems.Columns.Add("itemName", "宝贝标题");
            dgvItems.Columns.Add("currentValue", "当前值");
            dgvItems.Columns.Add("editedValue", "修改后");
            dgvItems.Columns.Add("editState", "状态");
            dgvItems.Columns[0].Width = 330;
            Controls.Add(dgvItems);
            lblMes.SetBounds(10, 385, 725, 40);
            Controls.Add(lblMes);
        }

        protected TextBox AddBox(string label, int left, int top, int width)
        {
            Controls.Add(new Label { Text = label, Left = left, Top = top + 4, Width = 50 });
            TextBox box = new TextBox { Left = left + 50, Top = top, Width = width };
            Controls.Add(box);
            return box;
        }

        protected RadioButton AddRadio(string text, int left, int top, Action checkedAction)
        {
            RadioButton radio = new RadioButton { Text = text, Left = left, Top = top, Width = 100 };
            radio.CheckedChanged += delegate { if (radio.Checked) checkedAction(); };
            Controls.Add(radio);
            return radio;
        }

        protected void AddButton(string text, Action click)
        {
            Button button = new Button { Text = text, Left = _buttonLeft, Top = 435, Width = 85 };
            button.Click += delegate { click(); };
            Controls.Add(button);
            _buttonLeft += 90;
        }

        public void ShowView()
        {
            lblMes.Text = string.Empty;
            ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> items)
        {
            UpdateView(items);
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            dgvItems.Rows.Clear();
            foreach (BatchItemViewEntity item in items)
            {
                dgvItems.Rows.Add(item.ItemName, item.CurrentValue, item.EditedValue, item.EditState == EditStateEnum.Fail ? "失败" : string.Empty);
            }
        }

        public void ShowChangeResult(string errorInfo)
        {
            lblMes.Text = errorInfo;
        }

        public virtual void ResetChange()
        {
            foreach (Control control in Controls)
            {
                if (control is TextBox)
                {
                    control.Text = string.Empty;
                }
            }
            lblMes.Text = string.Empty;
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
