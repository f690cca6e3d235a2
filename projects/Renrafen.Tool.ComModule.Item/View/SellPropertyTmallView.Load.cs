// Renrafen.Tool.ComModule.Item.View.SellPropertyTmallView: the part of the Tmall sell-property page's code that no part holds,
// written from the code halves' calls: its fields, its start, the load of an item's sell properties (ShowView: the item's SKU
// values grouped by property into the colour, size and third groups, checked) and the table builders the code halves call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENRAFEN.Schema.Fields;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Field = RENRAFEN.Schema.Fields.Field;
using Rule = RENRAFEN.Schema.Rules.Rule;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class SellPropertyTmallView : IViewBase
    {
        private string TempId;
        private readonly Dictionary<string, string> oldText = new Dictionary<string, string>();
        private int num = -1;
        private bool isDarwin = false;
        private SellPropertyTmallViewEntity sellPropertyTmallViewEntity = new SellPropertyTmallViewEntity();
        private string numId = "0";
        private string colorId = "0";
        private string selectRedioBtn;
        private readonly Dictionary<string, CheckBox> chkDarwinSizeDic = new Dictionary<string, CheckBox>();
        private bool _sizeInput;
        private IDictionary<string, Field> _addProductIdField = new Dictionary<string, Field>();
        private IDictionary<string, Field> addProductIdExtendField = new Dictionary<string, Field>();
        private IDictionary<string, string> _sizeMappingTemplate = new Dictionary<string, string>();
        private int _shopId;

        public SellPropertyTmallView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 载入商品的销售属性：SKU 的属性值（"pid:vid:属性名:值"，或下载的 "pid:vid"）按属性分为颜色、尺码、第三属性，勾选，再填入各表及每个 SKU 的价格、数量、编码
        /// </summary>
        public void ShowView(string FileXml, SellPropertyTmallViewEntity viewEntity)
        {
            sellPropertyTmallViewEntity = viewEntity ?? new SellPropertyTmallViewEntity();
            TempId = sellPropertyTmallViewEntity.TempId;
            _shopId = sellPropertyTmallViewEntity.shopId;
            _addProductIdField = string.IsNullOrEmpty(FileXml) ? new Dictionary<string, Field>() : RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(FileXml);
            Label[] labels = { lblCol, lblSize, lblThird };
            FlowLayoutPanel[] groups = { flpcolor, flpSize, flpThird };
            EventHandler[] handlers = { ColorChecked_CheckedChanged, SizeChecked_CheckedChanged, ThirdChecked_CheckedChanged };
            for (int i = 0; i < groups.Length; i++)
            {
                groups[i].Controls.Clear();
                labels[i].Text = string.Empty;
                groups[i].Controls.Add(labels[i]);
            }
            dgvColor.Rows.Clear();
            dgvSize.Rows.Clear();
            dgvSell.Rows.Clear();
            List<SellPropertyItem> skus = sellPropertyTmallViewEntity.SellPropertyValueList ?? new List<SellPropertyItem>();
            DataTable properties = ToolServer.ProductData.GetPropertyDtBySortId(sellPropertyTmallViewEntity.SysSortId);
            List<string> pids = new List<string>();
            foreach (SellPropertyItem sku in skus)
            {
                List<string> infos = new List<string>();
                foreach (string part in (sku.SellProInfos ?? string.Empty).Split(new[] { '|', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] p = part.Split(':');
                    if (p.Length < 2)
                    {
                        continue;
                    }
                    int g = pids.IndexOf(p[0]);
                    if (g < 0 && pids.Count < groups.Length)
                    {
                        pids.Add(p[0]);
                        g = pids.Count - 1;
                        DataRow[] rows = properties.Rows.Count > 0 ? properties.Select("keys = '" + p[0].Replace("'", "''") + "'") : new DataRow[0];
                        labels[g].Text = p.Length >= 4 ? p[2] : rows.Length > 0 ? rows[0]["Name"].ToString() : p[0];
                    }
                    if (g < 0)
                    {
                        continue;
                    }
                    string tag = p[0] + ":" + p[1];
                    PropertyItem named = (sellPropertyTmallViewEntity.SellPropertyList ?? new List<PropertyItem>()).FirstOrDefault(pi => pi.Value == tag);
                    string text = p.Length >= 4 ? p[3] : named != null && !string.IsNullOrEmpty(named.Name) ? named.Name : p[1];
                    infos.Add(tag + ":" + labels[g].Text + ":" + text);
                    if (!groups[g].Controls.OfType<CheckBox>().Any(c => (string)c.Tag == tag))
                    {
                        CheckBox chk = new CheckBox { Text = text, Tag = tag, Checked = true, AutoSize = true };
                        chk.CheckedChanged += handlers[g];
                        groups[g].Controls.Add(chk);
                    }
                }
                sku.SellProInfos = string.Join("|", infos);
            }
            colorId = pids.Count > 0 ? pids[0] : "0";
            numId = pids.Count > 1 ? pids[1] : "0";
            if (pids.Count > 0)
            {
                flpcolor.Controls.Add(addColorBtn);
            }
            getColorDgv();
            getSizeDgv();
            getSellPro();
            LoadSellProDgv(skus);
        }

        /// <summary>
        /// 勾选（或填写）的颜色：值 → "pid:vid"
        /// </summary>
        private Dictionary<string, string> getColorDic()
        {
            return Checked(flpcolor);
        }

        private Dictionary<string, string> getSizeDic()
        {
            return Checked(flpSize);
        }

        private Dictionary<string, string> getThirdDic()
        {
            return Checked(flpThird);
        }

        private static Dictionary<string, string> Checked(Control group)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (Control c in group.Controls)
            {
                CheckBox chk = c as CheckBox;
                TextBox txt = c as TextBox;
                if ((chk != null && chk.Checked || txt != null && !string.IsNullOrEmpty(txt.Text)) && !dic.ContainsKey(c.Text))
                {
                    dic.Add(c.Text, DataConvert.ToString(c.Tag));
                }
            }
            return dic;
        }

        /// <summary>
        /// 颜色表的备注：颜色 → 备注
        /// </summary>
        private Dictionary<string, string> GetColorDgvRemark()
        {
            return Remarks(dgvColor, "Color");
        }

        private Dictionary<string, string> GetSizeDgvRemark()
        {
            return Remarks(dgvSize, "Size");
        }

        private static Dictionary<string, string> Remarks(DataGridView grid, string column)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                string key = DataConvert.ToString(row.Cells[column].Value);
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, DataConvert.ToString(row.Cells["Remark"].Value));
                }
            }
            return dic;
        }

        /// <summary>
        /// 按勾选的颜色重建颜色表
        /// </summary>
        private void getColorDgv()
        {
            Dictionary<string, string> remarks = GetColorDgvRemark();
            dgvColor.Rows.Clear();
            foreach (KeyValuePair<string, string> color in getColorDic())
            {
                int i = dgvColor.Rows.Add(color.Key, remarks.ContainsKey(color.Key) ? remarks[color.Key] : string.Empty);
                dgvColor.Rows[i].Cells["PicUrlBtn"].Value = "预览";
                dgvColor.Rows[i].Tag = color.Value;
            }
            Fit(dgvColor);
        }

        private void getSizeDgv()
        {
            Dictionary<string, string> remarks = GetSizeDgvRemark();
            dgvSize.Rows.Clear();
            foreach (KeyValuePair<string, string> size in getSizeDic())
            {
                dgvSize.Rows[dgvSize.Rows.Add(size.Key, remarks.ContainsKey(size.Key) ? remarks[size.Key] : string.Empty)].Tag = size.Value;
            }
            Fit(dgvSize);
        }

        private void getDarwinSizeDgv()
        {
            dgvDarwinSize.Rows.Clear();
            foreach (KeyValuePair<string, string> size in getSizeDic())
            {
                dgvDarwinSize.Rows[dgvDarwinSize.Rows.Add(size.Key)].Tag = size.Value;
            }
            Fit(dgvDarwinSize);
        }

        /// <summary>
        /// 按勾选的颜色、尺码、第三属性重建 SKU 表：每个组合一行，Tag 为 "pid:vid:属性名:值|…"，已填的价格、数量、编码留下
        /// </summary>
        private void getSellPro()
        {
            Dictionary<string, object[]> kept = new Dictionary<string, object[]>();
            foreach (DataGridViewRow row in dgvSell.Rows)
            {
                if (!kept.ContainsKey(DataConvert.ToString(row.Tag)))
                {
                    kept.Add(DataConvert.ToString(row.Tag), row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                }
            }
            dgvSell.Rows.Clear();
            IEnumerable<string[]> combos = new[] { new string[0] };
            Label[] labels = { lblCol, lblSize, lblThird };
            Dictionary<string, string>[] dics = { getColorDic(), getSizeDic(), getThirdDic() };
            for (int g = 0; g < dics.Length; g++)
            {
                if (!string.IsNullOrEmpty(labels[g].Text) && dics[g].Count > 0)
                {
                    int group = g;
                    combos = combos.SelectMany(c => dics[group].Select(v => c.Concat(new[] { v.Value + ":" + labels[group].Text + ":" + v.Key }).ToArray())).ToList();
                }
            }
            foreach (string[] combo in combos.Where(c => c.Length > 0))
            {
                string tag = string.Join("|", combo);
                int i = dgvSell.Rows.Add();
                string[] names = { "Color", "Size", "Third" };
                for (int g = 0; g < combo.Length; g++)
                {
                    dgvSell.Rows[i].Cells[names[g]].Value = combo[g].Split(':')[3];
                }
                for (int c = 3; kept.ContainsKey(tag) && c < kept[tag].Length; c++)
                {
                    dgvSell.Rows[i].Cells[c].Value = kept[tag][c];
                }
                dgvSell.Rows[i].Tag = tag;
            }
            dgvSell.Columns["Size"].Visible = !string.IsNullOrEmpty(lblSize.Text);
            dgvSell.Columns["Third"].Visible = !string.IsNullOrEmpty(lblThird.Text);
            Fit(dgvSell);
            flpDgvSell.Visible = dgvSell.Rows.Count > 0;
        }

        private static void Fit(DataGridView grid)
        {
            grid.Height = grid.Rows.Count * grid.RowTemplate.Height + grid.ColumnHeadersHeight + 2;
            grid.Visible = grid.Rows.Count > 0;
        }

        /// <summary>
        /// 勾选或取消一个尺码：重建尺码表（达尔文类目为达尔文尺码表）与 SKU 表
        /// </summary>
        private void SizeChecked_CheckedChanged(object sender, EventArgs e)
        {
            if (isDarwin)
            {
                getDarwinSizeDgv();
            }
            else
            {
                getSizeDgv();
            }
            getSellPro();
        }

        /// <summary>
        /// 尺码的扩展字段（规则依赖于所选尺码组的输入组）：每组一个面板，Tag 为其规则，选中尺码组时显示（RadioButton_CheckedChanged）
        /// </summary>
        private void LoadExtend(string str, bool loadSizeFlp, IDictionary<string, Field> extendDic, FlowLayoutPanel flp, int key)
        {
            if (!loadSizeFlp || extendDic == null)
            {
                return;
            }
            foreach (Field field in extendDic.Values.Where(f => f.Id != str && f.Id.IndexOf("_extends_") >= 0 && f.Id.EndsWith("_" + key)))
            {
                foreach (Rule rule in field.GetRules().Where(r => r.DependGroup != null && r.DependGroup.GetDependExpressList().Count > 0))
                {
                    flp.Controls.Add(new FlowLayoutPanel { AutoSize = true, Width = 600, Visible = false, Tag = rule });
                }
            }
        }
    }

    /// <summary>
    /// 下拉框的一项（显示名 name，值 values）
    /// </summary>
    internal class ListItem
    {
        public ListItem(string name, string values)
        {
            this.name = name;
            this.values = values;
        }

        public string name { get; set; }
        public string values { get; set; }
    }
}
