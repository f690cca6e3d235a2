// Renrafen.Tool.ComModule.Batch.View.PropertyTmallProductView: the batch edit window of Tmall products' fields (IPropertyTmallProductView, which no part holds; 批量编辑 of the Tmall product list opens it through PropertyTmallProductPresenter), in its plainest working form: the chosen products' categories, the fields of the selected category's product rules, 保存 writing the filled fields onto every product of the category (cp_item props for choices, propsstr for inputs, as the product upload reads them).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENRAFEN.Schema.Fields;
using RENRAFEN.Schema.Options;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Field = RENRAFEN.Schema.Fields.Field;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 天猫产品属性批量修改窗口：所选产品的类目、当前类目的产品属性、提示信息、按钮
    /// </summary>
    public class PropertyTmallProductView : Form, IPropertyTmallProductView
    {
        private readonly DataGridView dgvSort = new DataGridView { AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly DataGridView dgvProperty = new DataGridView { AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label lblMes = new Label();
        private readonly List<Property_ListTmallProductViewEntity> _done = new List<Property_ListTmallProductViewEntity>();
        private Property_ListTmallProductViewEntity _sort;

        public IPropertyTmallProductPresenter PropertyTmallProductPresenter { get; set; }

        public PropertyTmallProductView()
        {
            Text = "批量修改天猫产品属性";
            Width = 760;
            Height = 560;
            StartPosition = FormStartPosition.CenterParent;
            dgvSort.SetBounds(10, 10, 725, 120);
            dgvSort.Columns.Add("sortName", "类目");
            dgvSort.Columns.Add("count", "产品数");
            dgvSort.SelectionChanged += delegate
            {
                if (dgvSort.CurrentRow != null && dgvSort.CurrentRow.Tag != _sort)
                {
                    ShowSort(dgvSort.CurrentRow);
                }
            };
            dgvProperty.SetBounds(10, 140, 725, 290);
            dgvProperty.Columns.Add("name", "属性（*必填）");
            dgvProperty.Columns.Add("value", "值");
            dgvProperty.Columns[0].ReadOnly = true;
            dgvProperty.CellValueChanged += delegate { ShowDependFields(); };
            dgvProperty.CurrentCellDirtyStateChanged += delegate { dgvProperty.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            lblMes.SetBounds(10, 440, 725, 30);
            Controls.AddRange(new Control[] { dgvSort, dgvProperty, lblMes });
            int left = 475;
            foreach (KeyValuePair<string, System.Action> button in new Dictionary<string, System.Action> { { "保存", () => PropertyTmallProductPresenter.OnSaveChange() }, { "重置", ResetChange }, { "关闭", CloseView } })
            {
                Button btn = new Button { Text = button.Key, Left = left, Top = 480, Width = 85 };
                btn.Click += delegate { button.Value(); };
                Controls.Add(btn);
                left += 90;
            }
        }

        /// <summary>
        /// 显示一个类目的属性（类目的平台编号）
        /// </summary>
        private void ShowSort(DataGridViewRow row)
        {
            _sort = (Property_ListTmallProductViewEntity)row.Tag;
            PropertyTmallProductPresenter.OnSortSelectedChanged(DataConvert.ToInt(_sort.SortKeys));
        }

        public void ShowView()
        {
            ShowDialog();
        }

        public void IntialView(IList<Property_ListTmallProductViewEntity> viewEntityList)
        {
            // the presenter has loaded the first category's fields already
            _sort = viewEntityList[0];
            _done.Clear();
            dgvSort.Rows.Clear();
            foreach (Property_ListTmallProductViewEntity entity in viewEntityList)
            {
                dgvSort.Rows[dgvSort.Rows.Add(entity.SortName, entity.ItemIdList.Count)].Tag = entity;
            }
            lblMes.Text = string.Empty;
        }

        public void ShowHelpPage(string helpLink)
        {
            System.Diagnostics.Process.Start(helpLink);
        }

        public void ShowMsg(string msg)
        {
            lblMes.Text = msg;
        }

        public void ResetChange()
        {
            foreach (DataGridViewRow row in dgvProperty.Rows)
            {
                row.Cells[1].Value = null;
            }
            lblMes.Text = string.Empty;
        }

        public void CloseView()
        {
            Close();
        }

        public void ChangeRowColorAndGoNext()
        {
            _done.Add(_sort);
            DataGridViewRow next = null;
            foreach (DataGridViewRow row in dgvSort.Rows)
            {
                if (row.Tag == _sort)
                {
                    row.DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else if (next == null && !_done.Contains(row.Tag))
                {
                    next = row;
                }
            }
            if (next != null)
            {
                ShowSort(next);
                dgvSort.CurrentCell = next.Cells[0];
            }
        }

        /// <summary>
        /// 一个字段一行：选择项为下拉框，输入项为文本；依赖其他字段的行在所依赖字段取到条件值时显示
        /// </summary>
        public void InitProperty(int sortId, Field fid, bool allowNull, bool isVisible, IDictionary<string, Field> productMatchId2Field)
        {
            // complex fields are not edited here; a dependent field comes once for each field it depends on
            if (!(fid is InputField || fid is OptionsField) || dgvProperty.Rows.Cast<DataGridViewRow>().Any(r => ((FieldRow)r.Tag).Field.Id == fid.Id))
            {
                return;
            }
            DataGridViewCell value = new DataGridViewTextBoxCell();
            if (fid is OptionsField)
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                cell.Items.Add(string.Empty);
                cell.Items.AddRange(((OptionsField)fid).GetOptions().Select(o => (object)o.Text).ToArray());
                value = cell;
            }
            DataGridViewRow row = new DataGridViewRow { Tag = new FieldRow { Field = fid, AllowNull = allowNull, Depends = !isVisible } };
            row.Cells.Add(new DataGridViewTextBoxCell { Value = allowNull ? fid.Name : fid.Name + "*" });
            row.Cells.Add(value);
            dgvProperty.Rows.Add(row);
            row.Visible = isVisible;
        }

        public void ClearDgv()
        {
            dgvProperty.Rows.Clear();
        }

        /// <summary>
        /// 检查必填项，把填写的字段写到当前类目的每个产品上并保存；没填的字段不改
        /// </summary>
        public string GetPropertyTmallProductViewEntity(ref PropertyTmallProductViewEntity viewEntity)
        {
            dgvProperty.EndEdit();
            List<DataGridViewRow> filled = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvProperty.Rows.Cast<DataGridViewRow>().Where(r => r.Visible))
            {
                if (!string.IsNullOrEmpty(FieldValue(row)))
                {
                    filled.Add(row);
                }
                else if (!((FieldRow)row.Tag).AllowNull)
                {
                    return ((FieldRow)row.Tag).Field.Name + "不能为空";
                }
            }
            IList<Cp_item> items = PropertyTmallProductPresenter.GetCpItemById(_sort.ItemIdList) ?? new List<Cp_item>();
            foreach (Cp_item item in items)
            {
                foreach (DataGridViewRow row in filled)
                {
                    Field field = ((FieldRow)row.Tag).Field;
                    string key = field.Id.Substring(field.Id.LastIndexOf("prop_") + 5);
                    if (field is InputField)
                    {
                        item.Propsstr = SetProp(item.Propsstr, key, FieldValue(row));
                    }
                    else
                    {
                        item.Props = SetProp(item.Props, key, FieldValue(row));
                    }
                }
            }
            PropertyTmallProductPresenter.UpdateCpItem(items);
            viewEntity = new PropertyTmallProductViewEntity { HasNext = dgvSort.Rows.Cast<DataGridViewRow>().Any(r => r.Tag != _sort && !_done.Contains(r.Tag)) };
            return null;
        }

        /// <summary>
        /// 行的值：选择项取所选项的值，输入项取填写的文本
        /// </summary>
        private static string FieldValue(DataGridViewRow row)
        {
            string text = DataConvert.ToString(row.Cells[1].Value).Trim();
            OptionsField field = ((FieldRow)row.Tag).Field as OptionsField;
            if (field == null || text.Length == 0)
            {
                return text;
            }
            Option option = field.GetOptions().FirstOrDefault(o => o.Text == text);
            return option == null ? string.Empty : option.Value;
        }

        /// <summary>
        /// "key:value;..." 中换掉 key 的各项
        /// </summary>
        private static string SetProp(string props, string key, string value)
        {
            IEnumerable<string> kept = (props ?? string.Empty).Split(';').Where(p => p.Length > 0 && !p.StartsWith(key + ":"));
            return string.Join(";", kept.Concat(new[] { key + ":" + value }).ToArray());
        }

        private void ShowDependFields()
        {
            foreach (DataGridViewRow row in dgvProperty.Rows.Cast<DataGridViewRow>().Where(r => ((FieldRow)r.Tag).Depends))
            {
                row.Visible = ((FieldRow)row.Tag).Field.GetRules().Where(r => r.DependGroup != null).SelectMany(r => r.DependGroup.GetDependExpressList())
                    .Any(e => dgvProperty.Rows.Cast<DataGridViewRow>().Any(d => ((FieldRow)d.Tag).Field.Id == e.FieldId && FieldValue(d) == e.Value));
            }
        }

        /// <summary>
        /// 字段行：字段、可否为空、是否依赖其他字段显示
        /// </summary>
        private class FieldRow
        {
            public Field Field;
            public bool AllowNull;
            public bool Depends;
        }
    }
}
