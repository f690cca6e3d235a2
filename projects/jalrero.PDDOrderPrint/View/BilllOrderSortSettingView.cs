// BilllOrderSortSettingView: the order-sort dialog of BillOrderSortSettingPresenter; no part of this tool holds it; this tool's copy of the
// Mengtui tool's (projects/jalrero.MTOrderPrint/View), its 升序/降序 sized as the Youzan tool's (Mono sized the auto-sized 升序 over 降序).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public class BilllOrderSortSettingView : XtraForm
    {
        private readonly ListBox lstColumns = new ListBox { Location = new Point(10, 30), Size = new Size(170, 260), DisplayMember = "Value" };
        private readonly ListBox lstSort = new ListBox { Location = new Point(270, 30), Size = new Size(170, 260), DisplayMember = "Value" };
        private readonly RadioButton rdAsc = new RadioButton { Text = "升序", Location = new Point(10, 300), Size = new Size(60, 20), Checked = true };
        private readonly RadioButton rdDesc = new RadioButton { Text = "降序", Location = new Point(80, 300), Size = new Size(60, 20) };

        public IBillOrderSortSettingPresenter Presenter { get; set; }

        public BilllOrderSortSettingView()
        {
            Text = "订单排序设置";
            ClientSize = new Size(450, 370);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "可选字段", Location = new Point(10, 10), AutoSize = true });
            Controls.Add(new Label { Text = "排序字段（按顺序）", Location = new Point(270, 10), AutoSize = true });
            Controls.Add(lstColumns);
            Controls.Add(lstSort);
            Controls.Add(rdAsc);
            Controls.Add(rdDesc);
            AddButton("添加 >>", 185, 80, delegate { Move(lstColumns, lstSort); });
            AddButton("<< 移除", 185, 120, delegate { Move(lstSort, lstColumns); });
            AddButton("保存", 280, 335, btnSave_Click);
            AddButton("取消", 365, 335, delegate { DialogResult = DialogResult.Cancel; });
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(x, y), Size = new Size(80, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>
        /// 读取并绑定已保存的排序设置
        /// </summary>
        public void GetAndBind()
        {
            IList<Bill_column> columns;
            string sortType;
            Dictionary<string, string> sortColumns = Presenter.GetColumns(out columns, out sortType);
            lstColumns.Items.Clear();
            lstSort.Items.Clear();
            if (columns != null)
            {
                foreach (Bill_column column in columns)
                {
                    lstColumns.Items.Add(new KeyValuePair<string, string>(column.Columncode, column.Columnname));
                }
            }
            foreach (KeyValuePair<string, string> pair in sortColumns)
            {
                lstSort.Items.Add(pair);
            }
            rdDesc.Checked = string.Equals(sortType, "DESC", StringComparison.OrdinalIgnoreCase);
            rdAsc.Checked = !rdDesc.Checked;
        }

        private static void Move(ListBox from, ListBox to)
        {
            if (from.SelectedItem == null)
            {
                return;
            }
            object item = from.SelectedItem;
            from.Items.Remove(item);
            to.Items.Add(item);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            StringBuilder columns = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in lstSort.Items)
            {
                columns.Append(pair.Key).Append(',');
            }
            Presenter.SaveColumns(columns.ToString(), rdDesc.Checked ? "DESC" : "ASC");
            DialogResult = DialogResult.OK;
        }
    }
}
