// Renrafen.Tool.ComModule.Item.View.PropertyTmallView: the property panel of the Tmall item page, which no part holds, written after
// PropertyTaobaoView in its plainest form (as PropertyPaipaiView): the item's properties, named by the category's Tmall rules
// (the schema's prop_<id> fields) where the item has no name for them, and the rules' other properties to fill in.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENRAFEN.Schema.Factory;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Field = RENRAFEN.Schema.Fields.Field;

namespace Renrafen.Tool.ComModule.Item.View
{
    public class PropertyTmallView : UserControl
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private PropertyTmallViewEntity _viewEntity = new PropertyTmallViewEntity();

        public PropertyTmallView()
        {
            _grid.Columns.Add("Name", "属性");
            _grid.Columns.Add("Value", "值");
            _grid.Columns[0].ReadOnly = true;
            Controls.Add(_grid);
        }

        public void LoadProperty(PropertyTmallViewEntity viewEntity, string FileXml)
        {
            _viewEntity = viewEntity ?? new PropertyTmallViewEntity();
            IDictionary<string, Field> fields = string.IsNullOrEmpty(FileXml) ? new Dictionary<string, Field>() : SchemaReader.ReadXmlForMap(FileXml);
            _grid.Rows.Clear();
            List<string> shown = new List<string>();
            foreach (PropertyItem item in _viewEntity.PropertyList ?? new List<PropertyItem>())
            {
                string key = "prop_" + DataConvert.ToString(item.PropertyId);
                shown.Add(key);
                string name = !string.IsNullOrEmpty(item.Name) ? item.Name : fields.ContainsKey(key) ? fields[key].Name : key;
                _grid.Rows[_grid.Rows.Add(name, item.Value)].Tag = item;
            }
            foreach (Field field in fields.Values.Where(f => f.Id.StartsWith("prop_") && !shown.Contains(f.Id)))
            {
                _grid.Rows[_grid.Rows.Add(field.Name, string.Empty)].Tag = new PropertyItem { PropertyId = DataConvert.ToInt(field.Id.Substring(5)), Name = field.Name };
            }
        }

        public PropertyTmallViewEntity GetPropertyViewEntity()
        {
            foreach (DataGridViewRow row in _grid.Rows)
            {
                ((PropertyItem)row.Tag).Value = DataConvert.ToString(row.Cells[1].Value);
            }
            return new PropertyTmallViewEntity
            {
                itemId = _viewEntity.itemId,
                SysSortId = _viewEntity.SysSortId,
                PropertyList = _grid.Rows.Cast<DataGridViewRow>().Select(r => (PropertyItem)r.Tag).Where(p => !string.IsNullOrEmpty(p.Value)).ToList()
            };
        }
    }
}
