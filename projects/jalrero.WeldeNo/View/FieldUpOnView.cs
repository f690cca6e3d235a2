// FieldUpOnView: the 字段对照 dialog of the order import that OrderEnterPresenter.ShowFieldUpOnView opens (Presenter, InitalView(fields,
// the import file's column names), ShowDialog); no part of any tool holds it, written in the plainest form: one row a field, its column
// chosen from the file's columns, saved through the presenter.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.View
{
    public class FieldUpOnView : XtraForm
    {
        private readonly DataGridView dgvFields;
        private IList<Bill_fieldUpOn> _fieldList;

        public IOrderEnterPresenter Presenter { get; set; }

        public FieldUpOnView()
        {
            Text = "字段对照";
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            dgvFields = new DataGridView { Location = new Point(10, 10), Size = new Size(400, 300), AllowUserToAddRows = false, RowHeadersVisible = false };
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(335, 322), Size = new Size(75, 25) };
            btnSave.Click += delegate { Save(); };
            Controls.Add(dgvFields);
            Controls.Add(btnSave);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化：每个字段一行，对照列从导入文件的列名中选
        /// </summary>
        public void InitalView(IList<Bill_fieldUpOn> fieldList, IList<Bean> cellsNameList)
        {
            _fieldList = fieldList ?? new List<Bill_fieldUpOn>();
            dgvFields.Columns.Clear();
            dgvFields.Columns.Add(new DataGridViewTextBoxColumn { Name = "FieldName", HeaderText = "字段", ReadOnly = true, Width = 180 });
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn { Name = "CellName", HeaderText = "对照列", Width = 200 };
            column.Items.Add(string.Empty);
            foreach (Bean cell in cellsNameList ?? new List<Bean>())
            {
                if (!column.Items.Contains(cell.Name)) column.Items.Add(cell.Name);
            }
            dgvFields.Columns.Add(column);
            foreach (Bill_fieldUpOn field in _fieldList)
            {
                string cellName = column.Items.Contains(field.CusField ?? string.Empty) ? field.CusField : string.Empty;
                dgvFields.Rows.Add(field.IsvField, cellName);
            }
        }

        private void Save()
        {
            for (int i = 0; i < _fieldList.Count; i++)
            {
                _fieldList[i].CusField = DataConvert.ToString(dgvFields.Rows[i].Cells["CellName"].Value);
                Presenter.Save(_fieldList[i]);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
