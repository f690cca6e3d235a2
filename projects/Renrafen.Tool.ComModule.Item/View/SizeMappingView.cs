// Renrafen.Tool.ComModule.Item.View.SizeMappingView: the size-table dialog of the Tmall sell-property page, which no part holds,
// written from its one caller (SellPropertyTmallView.showSizeMapping): tick the size-table fields of the category, or choose one
// of the shop's size templates; ReturnValue is {field name: field id} of the ticked fields, or {"TempId": template id}.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Field = RENRAFEN.Schema.Fields.Field;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal class SizeMappingView : Form
    {
        private readonly CheckedListBox _fields = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly ComboBox _template = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public Dictionary<string, string> ReturnValue { get; private set; }

        public SizeMappingView(IDictionary<string, Field> dic, IDictionary<string, string> arg, IDictionary<string, string> templates, IList<string> curSize, int shopId)
        {
            Text = "尺码表（" + string.Join(",", curSize) + "）";
            Width = 420;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            List<KeyValuePair<string, string>> items = new[] { new KeyValuePair<string, string>(string.Empty, "不使用尺码模板") }.Concat(templates ?? new Dictionary<string, string>()).ToList();
            _template.DataSource = items;
            _template.DisplayMember = "Value";
            _template.ValueMember = "Key";
            string temp;
            if (arg != null && arg.TryGetValue("Temp", out temp))
            {
                _template.SelectedValue = temp;
            }
            string mapping = arg != null && arg.ContainsKey("Mapping") ? arg["Mapping"] : string.Empty;
            foreach (Field field in (dic ?? new Dictionary<string, Field>()).Values)
            {
                _fields.Items.Add(new KeyValuePair<string, string>(field.Name, field.Id), mapping.Contains(field.Id + ":"));
            }
            _fields.DisplayMember = "Key";
            Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                string id = (string)_template.SelectedValue;
                ReturnValue = string.IsNullOrEmpty(id)
                    ? _fields.CheckedItems.Cast<KeyValuePair<string, string>>().ToDictionary(f => f.Key, f => f.Value)
                    : new Dictionary<string, string> { { "TempId", id } };
                DialogResult = DialogResult.OK;
            };
            Controls.Add(_fields);
            Controls.Add(_template);
            Controls.Add(ok);
        }
    }
}
