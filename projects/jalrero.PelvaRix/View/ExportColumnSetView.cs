// ExportColumnSetView: the export-field dialog of the tool's ExportOrderPresenter (no part of this tool holds it), in its plainest form after
// the other order tools' ExportColumnSetView: the fields in their export order, checked when exported, 上移/下移, and 确定, which saves the
// unchecked fields as hidden and the checked ones as chosen, in the order shown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IPresenter;

namespace jalrero.PelvaRix.View
{
    public class ExportColumnSetView : XtraForm
    {
        private readonly CheckedListBox lstFields = new CheckedListBox { Location = new Point(12, 12), Size = new Size(200, 300), DisplayMember = "Fieldname", CheckOnClick = true };

        public IExportOrderPresenter ExportOrderPresenter { get; set; }

        public ExportColumnSetView()
        {
            Text = "设置导出字段";
            ClientSize = new Size(320, 325);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnUp = new SimpleButton { Text = "上移", Location = new Point(225, 12), Size = new Size(80, 25) };
            SimpleButton btnDown = new SimpleButton { Text = "下移", Location = new Point(225, 45), Size = new Size(80, 25) };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(225, 255), Size = new Size(80, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(225, 287), Size = new Size(80, 25) };
            btnUp.Click += delegate { Move(-1); };
            btnDown.Click += delegate { Move(1); };
            btnOk.Click += delegate { Save(); };
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lstFields, btnUp, btnDown, btnOk, btnCancel });
        }

        /// <summary>
        /// 载入全部字段：导出的字段在前（按导出顺序）并勾选
        /// </summary>
        public void LoadAllColumns(IList<Bill_exportField> billExportFieldList)
        {
            lstFields.Items.Clear();
            foreach (Bill_exportField field in billExportFieldList)
            {
                if (field.Canexport)
                {
                    lstFields.Items.Add(field, true);
                }
            }
            foreach (Bill_exportField field in billExportFieldList)
            {
                if (!field.Canexport)
                {
                    lstFields.Items.Add(field, false);
                }
            }
        }

        private void Move(int step)
        {
            int index = lstFields.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= lstFields.Items.Count)
            {
                return;
            }
            object item = lstFields.Items[index];
            bool isChecked = lstFields.GetItemChecked(index);
            lstFields.Items.RemoveAt(index);
            lstFields.Items.Insert(index + step, item);
            lstFields.SetItemChecked(index + step, isChecked);
            lstFields.SelectedIndex = index + step;
        }

        /// <summary>
        /// 保存：未勾选的隐藏，勾选的按显示顺序导出
        /// </summary>
        private void Save()
        {
            IList<Bill_exportField> hidden = new List<Bill_exportField>();
            IList<Bill_exportField> choosed = new List<Bill_exportField>();
            for (int i = 0; i < lstFields.Items.Count; i++)
            {
                (lstFields.GetItemChecked(i) ? choosed : hidden).Add((Bill_exportField)lstFields.Items[i]);
            }
            if (choosed.Count == 0)
            {
                XtraMessageBox.Show("请至少选择一个导出字段！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ExportOrderPresenter.SaveExportField(hidden, choosed);
            Close();
        }
    }
}
