/*
 * Builds and drives the controls for a product's sale properties: schema fields become grid
 * columns, size-option checkboxes or radio buttons, and text boxes, and the size-mapping grids
 * follow the user's choices. Schema fields arrive as dictionaries keyed by field id. The number
 * after the last underscore of an id is looked up in the property table of the item's category,
 * and the name found there decides whether a field counts as a size. LoadSizeFlp fills flpSize
 * first and flpThird second, and treats non-empty lblSize and lblThird text as the marker that a
 * group is already taken. Option checkboxes carry a "key:value" Tag, and added text boxes carry an
 * "id:counter" Tag drawn from the shared num counter. The size-mapping dialog's result rebuilds
 * the columns of dgvSize or dgvDarwinSize, depending on isDarwin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using Rule = RENRAFEN.Schema.Rules.Rule;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.Presenter;
using Autofac;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Depend;
namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class SellPropertyTmallView : XtraUserControl,
        ISellPropertyTmallView
    {
        #region private methods
        /// <summary>
        /// Adds one editable 80-pixel column to dgvSell for each SKU field, keyed by field id so
        /// cells can later be found by id. Only SingleLine and SingleCheck fields produce columns;
        /// fields of any other type are passed over without a column.
        /// </summary>
        private void InitSellpropertyDgv(IDictionary<string, Field> SKUDic)
        {
            // A null or empty dictionary adds nothing and leaves the grid's existing columns as
            // they are.
            if (SKUDic == null || SKUDic.Count == 0)
            {
                return;
            }
            foreach (string fieldId in SKUDic.Keys)
            {                
                // A free-text field becomes a plain text column. In the header, the token
                // sku_HdHeight is swapped for a readable height-in-centimetres label.
                if (SKUDic[fieldId].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleLine)
                {
                    dgvSell.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = fieldId,
                        HeaderText =SKUDic[fieldId].Name.Replace("sku_HdHeight", "高度（cm）"),
                        Width = 80,
                        Visible = true,
                        ReadOnly = false,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                    });
                }
                else if (SKUDic[fieldId].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleCheck)
                {
                    // A single-choice field becomes a combo column, and its options are copied
                    // into ListItem objects that serve as the column's data source.
                    SingleCheckField filedInfo = SKUDic[fieldId] as SingleCheckField;
                    IList<RENRAFEN.Schema.Options.Option> optionList = filedInfo.GetOptions();
                    List<ListItem> lit = new List<ListItem>();
                    foreach (RENRAFEN.Schema.Options.Option o in optionList)
                    {
                        // Each option keeps its display name for showing and its raw value for
                        // storing, so a cell holds the option value rather than the text the user
                        // sees.
                        ListItem item = new ListItem(o.DisplayName(), o.Value);
                        lit.Add(item);
                    }
                    DataGridViewComboBoxColumn dgvc = new DataGridViewComboBoxColumn
                    {
                        Name = fieldId,
                        HeaderText =SKUDic[fieldId].Name.Replace("sku_HdHeight", "高度（cm）"),
                        Width = 80,
                        Visible = true,
                        ReadOnly = false,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                    };
                    dgvc.ReadOnly = false;
                    // The combo column resolves these member names on each ListItem in the data
                    // source, so the strings must match the members of ListItem.
                    dgvc.DisplayMember = "name";
                    dgvc.ValueMember = "values";
                    dgvc.DataSource = lit;
                    dgvSell.Columns.Add(dgvc);
                }               
            }
        }
        /// <summary>
        /// Loads the selection controls for one sale-property field id (str) into the size panels.
        /// With no SKUFieldDic it reads the field from addProductIdField and fills flpSize.
        /// Otherwise it fills flpSize when lblSize is still empty, or flpThird when lblThird is
        /// empty and the field's name differs from lblSize, and it does nothing when both labels
        /// are already set. Each path may end by calling LoadExtend for the matching panel.
        /// </summary>
        private void LoadSizeFlp(string str, IDictionary<string, Field> isExtendsDic,
            IDictionary<string, Field> addProductIdField,
            Button btnshow,Button but2,
            int numRdo, bool isLoadTip, SellPropertyTmallViewEntity viewEntity,IDictionary<string, Field> SKUFieldDic,
            IDictionary<string, Field> SKUExtendFieldDic)
        {
            // Cleared on every call and set again only when a free-text size field builds an input
            // panel, so the flag always reflects the most recent load.
            _sizeInput = false;
            if (SKUFieldDic == null)
            {
                bool isLoad = false;
                if (!isLoad)
                {
                    bool loadSizeFlp = false;
                    string strKey = "";
                    string strName = "";
                    // Fields listed as extensions, and ids without an underscore, skip the name
                    // lookup and the control building. LoadExtend below still runs for them.
                    if (!isExtendsDic.Keys.Contains(str) && str.IndexOf("_") >= 0)
                    {
                        // The part after the last underscore is taken as a property key; for
                        // example "prop_123" gives "123". The lookup runs only when
                        // DataConvert.ToInt turns that key into a positive number.
                        strKey = str.Substring(str.LastIndexOf("_") + 1);
                        if (DataConvert.ToInt(strKey) > 0)
                        {
                            DataTable dt = Renrafen.ToolBox.Tool.ToolServer
                                .ProductData.GetPropertyDtBySortId(viewEntity.SysSortId);
                            if (dt.Rows.Count > 0)
                            {
                                // Finds the property row for this key in the category's table. The
                                // key is placed between quotes, and the first matching row's Name
                                // becomes strName.
                                DataRow[] rows = dt.Select("keys = '" + strKey + "'");
                                if (rows.Length > 0)
                                {
                                    strName = rows[0]["Name"].ToString();
                                }
                            }
                        }
                        #region 标准扩展id处理
                        // Standard fields, whose id contains "std_" but not "_extends_", are shown
                        // as radio buttons. All other fields fall to the size-name check in the
                        // else branch.
                        if (addProductIdField[str].Id.IndexOf("std_") >= 0)
                        {
                            if (addProductIdField[str].Id.IndexOf("_extends_") < 0)
                            {
                                if (addProductIdField[str].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleCheck)
                                {
                                    SingleCheckField filedInfo = addProductIdField[str] as SingleCheckField;
                                    if (filedInfo.Id.IndexOf("std_") >= 0)
                                    {

                                        if (filedInfo.Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleCheck)
                                        {
                                            SingleCheckField aa = filedInfo as SingleCheckField;
                                            IList<RENRAFEN.Schema.Options.Option> optionList = (aa as OptionsField).GetOptions();
                                            // lblSize, btnshow and but2 are added ahead of the
                                            // options so the panel reads as label, buttons, then
                                            // choices.
                                            lblSize.Text = filedInfo.Name;

                                            flpSize.Controls.Add(lblSize);
                                            flpSize.Controls.Add(btnshow);
                                            flpSize.Controls.Add(but2);
                                            loadSizeFlp = true;
                                            foreach (RENRAFEN.Schema.Options.Option option in optionList)
                                            {
                                                RENRAFEN.Schema.Options.Option ss = option;
                                                RadioButton r = new RadioButton();
                                                // Each radio button keeps its whole Option in Tag,
                                                // which RadioButton_CheckedChanged and but_Click
                                                // compare against the Rule tags of child panels.
                                                r.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
                                                r.Text = ss.GetDisplayName();
                                                r.Tag = ss;
                                                // numRdo is a value parameter, so this count changes
                                                // only the local copy and the caller's variable
                                                // keeps its value.
                                                numRdo = numRdo + 1;
                                                flpSize.Controls.Add(r);
                                                // The tip label is added once, right after the first
                                                // radio button; clearing isLoadTip stops it from
                                                // being added again.
                                                if (isLoadTip)
                                                {
                                                    isLoadTip = false;
                                                    flpSize.Controls.Add(lblTip);
                                                }
                                                loadSizeFlp = true;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        #endregion
                        else
                        {
                            #region 码
                            // Only a field whose looked-up property name contains 码 or 尺 goes on
                            // to the sub-field scan. strName stays empty when the lookup above did
                            // not run or found no row, so such fields are skipped here.
                            if (strName.IndexOf("码") >= 0 ||
                                strName.IndexOf("尺") >= 0)
                            {
                                // A composite field is opened, and each of its sub-fields gets its
                                // own name lookup by the number after the sub-field's last
                                // underscore.
                                if (addProductIdField[str].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.MultiComplex)
                                {
                                    RENRAFEN.Schema.Fields.MultiComplexField MultiInfo = addProductIdField[str] as RENRAFEN.Schema.Fields.MultiComplexField;
                                    List<Field> Did_FieldList = MultiInfo.GetFieldList();
                                    string d_str = "";
                                    string EKey = "";
                                    foreach (Field d_f in Did_FieldList)
                                    {
                                        string d_f_ID = d_f.Id.Substring(d_f.Id.LastIndexOf("_") + 1);
                                        EKey = "";
                                        #region 查找名称
                                        if (DataConvert.ToInt(d_f_ID) > 0)
                                        {
                                            // The category's property table is fetched again for
                                            // every sub-field whose key parses to a positive
                                            // number.
                                            DataTable tables = Renrafen.ToolBox.Tool.ToolServer
                                                .ProductData.GetPropertyDtBySortId(viewEntity.SysSortId);
                                            if (tables.Rows.Count > 0)
                                            {
                                                DataRow[] rowss = tables.Select("keys = '" + d_f_ID + "'");
                                                if (rowss.Length > 0)
                                                {
                                                    EKey = rowss[0]["Name"].ToString();
                                                }
                                            }
                                        }
                                        #endregion
                                        // Only sub-fields whose own looked-up name contains 码 or
                                        // 尺, and that are single-choice, become checkboxes.
                                        if (EKey.IndexOf("码") >= 0 ||
                                            EKey.IndexOf("尺") >= 0)
                                        {
                                            if (d_f.Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleCheck)
                                            {
                                                SingleCheckField filedInfo = d_f as SingleCheckField;
                                                IList<RENRAFEN.Schema.Options.Option> optionList = (filedInfo as OptionsField).GetOptions();
                                                lblSize.Text = d_f.Name;

                                                flpSize.Controls.Add(lblSize);
                                                flpSize.Controls.Add(btnshow);
                                                flpSize.Controls.Add(but2);
                                                loadSizeFlp = true;
                                                // The sub-field's key prefixes option values that
                                                // lack one, so each Tag reads "key:value".
                                                string c_key = d_f.Id.Substring(d_f.Id.LastIndexOf("_") + 1);
                                                foreach (RENRAFEN.Schema.Options.Option option in optionList)
                                                {
                                                    RENRAFEN.Schema.Options.Option ss = option;
                                                    CheckBox c = new CheckBox();
                                                    c.CheckedChanged += this.SizeChecked_CheckedChanged;
                                                    c.Text = ss.GetDisplayName();
                                                    d_str = ss.Value;
                                                    // Values that already contain a colon are taken as
                                                    // already keyed and kept as they are. For example,
                                                    // with key "20" the value "S" becomes "20:S" and
                                                    // "20:S" stays "20:S".
                                                    if (ss.Value.IndexOf(":") >= 0)
                                                    {
                                                        c.Tag = ss.Value;
                                                    }
                                                    else
                                                    {
                                                        c.Tag = c_key + ":" + ss.Value;
                                                    }
                                                    flpSize.Controls.Add(c);
                                                    loadSizeFlp = true;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            #endregion
                        }

                    }
                    // This runs whether or not the field passed the checks above, with loadSizeFlp
                    // telling LoadExtend if any size control was added. The key passed is numId
                    // converted to an integer, not this field's own key.
                    LoadExtend(str, loadSizeFlp, isExtendsDic, flpSize, DataConvert.ToInt(numId));
                }
            }
            else
            {
                //大码输入框
                if (string.IsNullOrEmpty(lblSize.Text))
                {
                    bool loadSizeFlp = false;
                    string strName = "";
                    string strKey = "";
                    // Same key-and-name lookup as the first branch, but it checks membership in
                    // SKUExtendFieldDic. Here LoadExtend runs only when this condition holds.
                    if (!SKUExtendFieldDic.Keys.Contains(str) && str.IndexOf("_") >= 0)
                    {
                        strKey = str.Substring(str.LastIndexOf("_") + 1);
                        if (DataConvert.ToInt(strKey) > 0)
                        {
                            DataTable dt = Renrafen.ToolBox.Tool.ToolServer
                                .ProductData.GetPropertyDtBySortId(viewEntity.SysSortId);
                            if (dt.Rows.Count > 0)
                            {
                                DataRow[] rows = dt.Select("keys = '" + strKey + "'");
                                if (rows.Length > 0)
                                {
                                    strName = rows[0]["Name"].ToString();
                                }
                            }
                        }
                        // A single-choice size field becomes a 710-pixel label followed by one
                        // checkbox per option. Unlike the free-text case below, btnshow and but2
                        // are not added.
                        if (SKUFieldDic[str].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleCheck)
                        {
                            SingleCheckField filedInfo = SKUFieldDic[str] as SingleCheckField;
                            IList<RENRAFEN.Schema.Options.Option> optionList = (filedInfo as OptionsField).GetOptions();
                            lblSize.Text = SKUFieldDic[str].Name;
                            lblSize.Width = 710;
                            flpSize.Controls.Add(lblSize);
                            loadSizeFlp = true;
                            // The Tag prefix is the part of the field's own id after its last
                            // underscore, which can differ from str when the dictionary key and
                            // the Id differ.
                            string fieldKey = SKUFieldDic[str].Id.Substring(SKUFieldDic[str].Id.LastIndexOf("_") + 1);
                            foreach (RENRAFEN.Schema.Options.Option option in optionList)
                            {
                                RENRAFEN.Schema.Options.Option ss = option;
                                CheckBox c = new CheckBox();
                                c.CheckedChanged += this.SizeChecked_CheckedChanged;
                                c.Text = ss.GetDisplayName();
                                // Same "key:value" Tag rule as the composite case, so
                                // SizeChecked_CheckedChanged sees one format from both paths.
                                if (ss.Value.IndexOf(":") >= 0)
                                {
                                    c.Tag = ss.Value;
                                }
                                else
                                {
                                    c.Tag = fieldKey + ":" + ss.Value;
                                }
                                flpSize.Controls.Add(c);
                                loadSizeFlp = true;
                            }
                        }
                        else if (SKUFieldDic[str].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleLine)
                        {
                            // A free-text size field gets an empty child panel, tagged with the
                            // field key, that but_Click later fills with text boxes.
                            FlowLayoutPanel flp = new FlowLayoutPanel();
                            flp.Width = 600;
                            flp.Height = 300;
                            flp.AutoSize = true;
                            flp.Anchor = AnchorStyles.Left;
                            flp.Anchor = AnchorStyles.Right;
                            flp.Anchor = AnchorStyles.Top;
                            flp.Dock = DockStyle.None;
                            string fieldKey = SKUFieldDic[str].Id.Substring(SKUFieldDic[str].Id.LastIndexOf("_") + 1);
                            flp.Tag = fieldKey;
                            lblSize.Text = SKUFieldDic[str].Name;
                            flpSize.Controls.Add(lblSize);
                            flpSize.Controls.Add(btnshow);
                            flpSize.Controls.Add(but2);
                            flpSize.Controls.Add(flp);
                            loadSizeFlp = true;
                            // This tells the rest of the control that sizes are being typed in
                            // rather than ticked.
                            _sizeInput = true;
                        }
                        LoadExtend(str, loadSizeFlp, SKUExtendFieldDic, flpSize, DataConvert.ToInt(strKey));
                    }
                }
                //小码输入框
                else if (string.IsNullOrEmpty(lblThird.Text) &&
                    SKUFieldDic[str].Name != lblSize.Text)
                {
                    // initThirdFlp runs before the third group is built, so flpThird is prepared
                    // before any label or checkbox is added to it.
                    initThirdFlp();
                    bool loadSizeFlp = false;
                    string strName = "";
                    string strKey = "";
                    if (!SKUExtendFieldDic.Keys.Contains(str) && str.IndexOf("_") >= 0)
                    {
                        strKey = str.Substring(str.LastIndexOf("_") + 1);
                        if (DataConvert.ToInt(strKey) > 0)
                        {
                            DataTable dt = Renrafen.ToolBox.Tool.ToolServer
                                .ProductData.GetPropertyDtBySortId(viewEntity.SysSortId);
                            if (dt.Rows.Count > 0)
                            {
                                DataRow[] rows = dt.Select("keys = '" + strKey + "'");
                                if (rows.Length > 0)
                                {
                                    strName = rows[0]["Name"].ToString();
                                }
                            }
                        }
                        // Only single-choice fields fill the third group. A free-text field here
                        // adds nothing, and LoadExtend is then told that nothing was loaded.
                        if (SKUFieldDic[str].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.SingleCheck)
                        {
                            SingleCheckField filedInfo = SKUFieldDic[str] as SingleCheckField;
                            IList<RENRAFEN.Schema.Options.Option> optionList = (filedInfo as OptionsField).GetOptions();
                            lblThird.Text = SKUFieldDic[str].Name;

                            lblThird.Width = 710;
                            flpThird.Controls.Add(lblThird);
                            loadSizeFlp = true;
                            string fieldKey = SKUFieldDic[str].Id.Substring(SKUFieldDic[str].Id.LastIndexOf("_") + 1);
                            foreach (RENRAFEN.Schema.Options.Option option in optionList)
                            {
                                RENRAFEN.Schema.Options.Option ss = option;
                                CheckBox c = new CheckBox();
                                // Third-group checkboxes go to ThirdChecked_CheckedChanged rather
                                // than the size handler, which keeps the two groups' selections
                                // apart.
                                c.CheckedChanged += this.ThirdChecked_CheckedChanged;
                                c.Text = ss.GetDisplayName();
                                if (ss.Value.IndexOf(":") >= 0)
                                {
                                    c.Tag = ss.Value;
                                }
                                else
                                {
                                    c.Tag = fieldKey + ":" + ss.Value;
                                }
                                flpThird.Controls.Add(c);
                                loadSizeFlp = true;
                            }
                        }
                        LoadExtend(str, loadSizeFlp, SKUExtendFieldDic, flpThird, DataConvert.ToInt(strKey));
                    }
                }
            }


        }

        /// <summary>
        /// 判断是否包含RadioButton
        /// </summary>
        private bool isRadioButton()
        {
            // Looks only at direct children of flpSize, and the exact-type comparison does not
            // count subclasses of RadioButton.
            foreach (Control c in flpSize.Controls)
            {
                if (c.GetType() == typeof(RadioButton))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 选择RadioButton触发动态加载
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The handler does not test Checked, so it runs both when a radio button is selected
            // and when one is cleared.
            RadioButton cbk = sender as RadioButton;
            RENRAFEN.Schema.Options.Option ss = cbk.Tag as RENRAFEN.Schema.Options.Option;
            // Every child panel is hidden first and then shown again only if its rule's first
            // dependency value equals the sender's option value. For example, when option value
            // "A" is sent, only panels whose first dependency expects "A" stay visible.
            foreach (Control c in flpSize.Controls)
            {
                if (c.GetType() == typeof(FlowLayoutPanel))
                {
                    c.Visible = false;
                    // Each FlowLayoutPanel inside flpSize must carry a Rule in its Tag, and a
                    // dependency group with an empty expression list leaves its panel hidden.
                    Rule rule = c.Tag as Rule;
                    IList<DependExpress> de = rule.DependGroup.GetDependExpressList();
                    if (de.Count > 0)
                    {
                        if (de[0].Value == ss.Value)
                        {
                            c.Visible = true;
                        }
                    }                   
                }
            }
        }
        /// <summary>
        /// 获取尺码表相关字段
        /// </summary>
        /// <param name="Dic"></param>
        /// <returns></returns>
        private IDictionary<string, Field> GetSizeMappingDic(IDictionary<string, Field> Dic)
        {
            // Collects the size-mapping sub-fields from the composite fields of Dic into a new
            // dictionary keyed by sub-field id. The result is empty when nothing matches, and Dic
            // must not be null.
            IDictionary<string,Field> sizeDic=new Dictionary<string, Field>();
            if (!isDarwin)
            {
                foreach (string id in Dic.Keys)
                {
                    string strId = id;
                    // In the non-Darwin case, only top-level fields whose id contains
                    // "std_size_extends_" are opened.
                    if (strId.IndexOf("std_size_extends_") >= 0)
                    {
                        if (Dic[strId].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.MultiComplex)
                        {
                            RENRAFEN.Schema.Fields.MultiComplexField Multi = Dic[strId] as RENRAFEN.Schema.Fields.MultiComplexField;
                            List<Field> Did_FieldList = Multi.GetFieldList();
                            for (var i = 0; i < Did_FieldList.Count; i++)
                            {
                                if (Did_FieldList[i].Id.IndexOf("size_mapping_") >= 0)
                                {
                                    // When two parents share a sub-field id, the first one found
                                    // is kept and later ones are skipped, because Add would throw
                                    // on a duplicate key.
                                    if (!sizeDic.Keys.Contains(Did_FieldList[i].Id))
                                    {
                                        sizeDic.Add(Did_FieldList[i].Id, Did_FieldList[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (string id in Dic.Keys)
                {
                    string strId = id;
                    // In the Darwin case, parents are matched on "darwin_size_mapping" instead,
                    // while the sub-field filter stays the same.
                    if (strId.IndexOf("darwin_size_mapping") >= 0)
                    {
                        if (Dic[strId].Type == RENRAFEN.Schema.Enums.FieldTypeEnum.MultiComplex)
                        {
                            RENRAFEN.Schema.Fields.MultiComplexField Multi = Dic[strId] as RENRAFEN.Schema.Fields.MultiComplexField;
                            List<Field> Did_FieldList = Multi.GetFieldList();
                            for (var i = 0; i < Did_FieldList.Count; i++)
                            {
                                if (Did_FieldList[i].Id.IndexOf("size_mapping_") >= 0)
                                {
                                    if (!sizeDic.Keys.Contains(Did_FieldList[i].Id))
                                    {
                                        sizeDic.Add(Did_FieldList[i].Id, Did_FieldList[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sizeDic;
        }
        private void btnshow_Click(object sender, EventArgs e)
        {
            showSizeMapping();

        }
        /// <summary>
        /// 展示尺码录入界面
        /// </summary>
        private void showSizeMapping()
        {
            // Uses the first non-empty SizeMapping among the sell properties as the dialog's
            // starting data. It stays empty when there are no properties or none has a mapping.
            string sizeMapping = "";
            IDictionary<string, string> arg = new Dictionary<string, string>();
            if (sellPropertyTmallViewEntity != null && sellPropertyTmallViewEntity.SellPropertyList != null)
            {
                foreach (PropertyItem pi in sellPropertyTmallViewEntity.SellPropertyList)
                {
                    if (!string.IsNullOrEmpty(pi.SizeMapping))
                    {
                        sizeMapping = pi.SizeMapping; break;
                    }
                }
            }
            // The dialog gets either a template id under "Temp" or the current mapping under
            // "Mapping", never both, and a set TempId takes priority.
            if (!string.IsNullOrEmpty(TempId))
            {
                arg.Add("Temp", TempId);
            }
            else
            {
                arg.Add("Mapping", sizeMapping);
            }

            IDictionary<string, Field> Dic = null;
            if (isDarwin)
            {
                // The Darwin and non-Darwin cases read size fields from different dictionaries,
                // matching the prefixes GetSizeMappingDic filters on.
                Dic = GetSizeMappingDic(_addProductIdField);
            }
            else
            {
                Dic = GetSizeMappingDic(addProductIdExtendField);
            }
            // Only the keys of getSizeDic are passed, as the list of sizes now chosen.
            Dictionary<string, string> MappingDic = getSizeDic();
            IList<string> curSize = new List<string>();
            foreach (string value in MappingDic.Keys)
            {
                curSize.Add(value);
            }
            Dictionary<string, string> sizeDic = new Dictionary<string, string>();
            SizeMappingView sizeMappingInput = new SizeMappingView(Dic, arg, _sizeMappingTemplate,curSize,_shopId);
            // A cancelled dialog leaves TempId and both grids as they were.
            if (sizeMappingInput.ShowDialog() == DialogResult.OK)
            {
                sizeDic = sizeMappingInput.ReturnValue;
                if (!isDarwin)
                {
                    // A "TempId" key means a template was picked. Its id is stored, and the grid
                    // is rebuilt with null, which leaves only the fixed columns.
                    if (sizeDic.ContainsKey("TempId"))
                    {
                        TempId = sizeDic["TempId"];
                        AddSizeDgvColumns(null);
                    }
                    else
                    {
                        // Without a template, TempId is cleared so the next opening sends
                        // "Mapping", and the returned header-to-name pairs become columns.
                        TempId = "";
                        AddSizeDgvColumns(sizeDic);
                    }
                }
                else
                {
                    if (sizeDic.ContainsKey("TempId"))
                    {
                        TempId = sizeDic["TempId"];
                        AddSizeDarwinDgvColumns(null);
                    }
                    else
                    {
                        TempId = "";
                        AddSizeDarwinDgvColumns(sizeDic);
                    }
                }
            }
        }
        /// <summary>
        /// 添加相应的尺码对应表
        /// </summary>
        /// <param name="Dic"></param>
        private void AddSizeDgvColumns(Dictionary<string, string> Dic)
        {
            // Brings dgvSize's columns in line with Dic, whose keys are header texts and whose
            // values become column names. sizeMappingList holds the headers to keep, and
            // haveSizeMappingList is a copy of Dic's keys.
            IList<string> sizeMappingList = new List<string>();
            IList<string> haveSizeMappingList = new List<string>();
            if (Dic != null)
            {
                foreach (string key in Dic.Keys)
                {
                    string str = key;
                    // The keys are copied first so entries can be removed from Dic below while
                    // looping over the copy, not over Dic itself.
                    haveSizeMappingList.Add(str);
                }
            }
            // The size and remark columns are always on the keep list, so the final removal pass
            // never drops them.
            sizeMappingList.Add("尺码");
            sizeMappingList.Add("备注");
            if (haveSizeMappingList != null && haveSizeMappingList.Count > 0)
            {
                // The requested headers join the keep list only when the grid already has columns.
                // A requested header that already exists is removed from Dic so it is not added
                // twice.
                if (dgvSize.Columns.Count > 0)
                {
                    foreach (string key in haveSizeMappingList)
                    {
                        string str = key;
                        sizeMappingList.Add(str);
                        for (var i = 0; i < dgvSize.Columns.Count; i++)
                        {
                            if (dgvSize.Columns[i].HeaderText == str)
                            {
                                Dic.Remove(str); break;
                            }
                        }

                    }
                }
            }
            if (Dic != null && Dic.Keys.Count > 0)
            {
                foreach (string key in Dic.Keys)
                {
                    string str = key;
                    // Each remaining entry becomes a 100-pixel text column, named by the
                    // dictionary value and titled by the key.
                    dgvSize.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = Dic[str],
                        HeaderText = str,
                        Width = 100,
                        Visible = true,
                        ReadOnly = false,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                    });
                }
            }
            // Columns are gathered first and removed afterwards, because removing while walking by
            // index would shift later columns and skip some. With a null Dic, every column except
            // the two fixed ones is removed.
            List<DataGridViewColumn> listDelete = new List<DataGridViewColumn>();
            for (var i = 0; i < dgvSize.Columns.Count; i++)
            {
                if (!sizeMappingList.Contains(dgvSize.Columns[i].HeaderText))
                {
                    listDelete.Add(dgvSize.Columns[i]);
                }
            }
            foreach (DataGridViewColumn dc in listDelete)
            {
                if (dgvSize.Columns.Contains(dc))
                {
                    dgvSize.Columns.Remove(dc);
                }
            }
        }
        /// <summary>
        /// 添加相应的尺码对应表
        /// </summary>
        /// <param name="Dic"></param>
        private void AddSizeDarwinDgvColumns(Dictionary<string, string> Dic)
        {
            // Same column sync as AddSizeDgvColumns, but for dgvDarwinSize, and only the size
            // column is fixed.
            IList<string> sizeMappingList = new List<string>();
            IList<string> haveSizeMappingList = new List<string>();
            if (Dic != null)
            {
                foreach (string key in Dic.Keys)
                {
                    string str = key;
                    haveSizeMappingList.Add(str);
                }
            }
            // Only the size header is always kept here, so a remark column in this grid is removed
            // unless Dic asks for it.
            sizeMappingList.Add("尺码");
            if (haveSizeMappingList != null && haveSizeMappingList.Count > 0)
            {
                if (dgvDarwinSize.Columns.Count > 0)
                {
                    foreach (string key in haveSizeMappingList)
                    {
                        string str = key;
                        sizeMappingList.Add(str);
                        for (var i = 0; i < dgvDarwinSize.Columns.Count; i++)
                        {
                            if (dgvDarwinSize.Columns[i].HeaderText == str)
                            {
                                // An existing header is dropped from Dic so the add step below
                                // does not create a second column with the same title.
                                Dic.Remove(str); break;
                            }
                        }

                    }
                }
            }
            if (Dic != null && Dic.Keys.Count > 0)
            {
                foreach (string key in Dic.Keys)
                {
                    string str = key;
                    dgvDarwinSize.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = Dic[str],
                        HeaderText = str,
                        Width = 100,
                        Visible = true,
                        ReadOnly = false,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                    });
                }
            }
            // Removal is again done in two passes so indexing over the live column collection
            // stays valid.
            List<DataGridViewColumn> listDelete = new List<DataGridViewColumn>();
            for (var i = 0; i < dgvDarwinSize.Columns.Count; i++)
            {
                if (!sizeMappingList.Contains(dgvDarwinSize.Columns[i].HeaderText))
                {
                    listDelete.Add(dgvDarwinSize.Columns[i]);
                }
            }
            foreach (DataGridViewColumn dc in listDelete)
            {
                if (dgvDarwinSize.Columns.Contains(dc))
                {
                    dgvDarwinSize.Columns.Remove(dc);
                }
            }
        }
        /// <summary>
        /// Adds a text box for typing a custom size. When flpSize holds radio buttons, each visible
        /// child panel whose rule matches a radio button's option gets a box; otherwise only the
        /// first visible child panel gets one.
        /// </summary>
        private void but_Click(object sender, EventArgs e)
        {
            bool push = false;
            foreach (Control c in flpSize.Controls)
            {
                // Every radio button is checked against the panels, whether selected or not.
                // Visibility, set by RadioButton_CheckedChanged, is what limits boxes to the
                // selected option.
                if (c.GetType() == typeof(RadioButton))
                {
                    push = true;
                    RadioButton r = c as RadioButton;
                    RENRAFEN.Schema.Options.Option o = r.Tag as RENRAFEN.Schema.Options.Option;
                    foreach (Control c1 in flpSize.Controls)
                    {
                        if (c1.GetType() == typeof(FlowLayoutPanel))
                        {
                            if (c1.Visible)
                            {                               
                                Rule rule1 = c1.Tag as Rule;
                                IList<DependExpress> de1 = rule1.DependGroup.GetDependExpressList();
                                if (de1.Count > 0)
                                {
                                    if (de1[0].Value == o.Value)
                                    {
                                        TextBox t = new TextBox();
                                        // The Tag pairs numId with the current counter, and the
                                        // decrement gives each new box a distinct Tag. For
                                        // example, with numId "20" and num 5, the Tag is "20:5"
                                        // and num becomes 4.
                                        t.Tag = numId + ":" + num.ToString();
                                        num--;
                                        // Typed text goes to the same handler as size checkboxes,
                                        // and TextBox_leave runs when focus leaves the box.
                                        t.TextChanged += new EventHandler(SizeChecked_CheckedChanged);
                                        t.Leave += TextBox_leave;
                                        c1.Controls.Add(t);
                                    }
                                }
                            }
                           
                        }
                    }                  
                }

                else if (c.GetType() == typeof(FlowLayoutPanel) && !isRadioButton())
                {
                    if (c.Visible)
                    {
                        TextBox t = new TextBox();
                        t.Tag = numId + ":" + num.ToString();
                        num--;
                        t.TextChanged += new EventHandler(SizeChecked_CheckedChanged);
                        t.Leave += TextBox_leave;
                        c.Controls.Add(t);
                        push = true;
                        // The loop stops after the first visible panel, so one click adds exactly
                        // one box on this path.
                        break;
                    }                    
                }
            }

        }
        /// <summary>
        /// Adds a free-text colour box to flpcolor. It uses the same num counter as the size boxes,
        /// so colour and size Tags keep drawing distinct numbers.
        /// </summary>
        private void addColorBtn_Click(object sender, EventArgs e)
        {
            TextBox t = new TextBox();
            t.Tag = colorId + ":" + num.ToString();
            num--;
            t.TextChanged += new EventHandler(ColorChecked_CheckedChanged);
            flpcolor.Controls.Add(t);
        }
        #endregion 
        #region 达尔文尺码表
        /// <summary>
        /// Keeps dgvDarwinSize in step with a Darwin size checkbox, with one row per checked size.
        /// </summary>
        private void DarwinSizeChecked_CheckedChanged(object sender, EventArgs e)
        {
            // When the grid has no rows, the build is left to getDarwinSizeDgv, and the sender is
            // not added as a row here.
            if (dgvDarwinSize.Rows.Count == 0)
            {
                getDarwinSizeDgv();
            }
            else
            {
                CheckBox cbk = sender as CheckBox;
                if (cbk.Checked)
                {
                    // The new row shows the checkbox text in its first cell and keeps the
                    // checkbox's "key:value" Tag on the row.
                    int rowIndex = dgvDarwinSize.Rows.Add();
                    dgvDarwinSize.Rows[rowIndex].Cells[0].Value = cbk.Text;
                    dgvDarwinSize.Rows[rowIndex].Tag = cbk.Tag;
                    // The grid is sized to fit every row without scrolling. For example, 3 rows of
                    // 22 pixels under a 30-pixel header gives 96.
                    dgvDarwinSize.Height = dgvDarwinSize.Rows.Count * dgvDarwinSize.RowTemplate.Height + dgvDarwinSize.ColumnHeadersHeight;
                }
                else
                {
                    // The loop runs backwards so that removing a row does not shift the rows still
                    // to be checked, and every row whose "Size" cell equals the checkbox text is
                    // removed.
                    for (int i = dgvDarwinSize.Rows.Count - 1; i >= 0; i--)
                    {
                        if (DataConvert.ToString(dgvDarwinSize.Rows[i].Cells["Size"].Value) == cbk.Text)
                        {
                            dgvDarwinSize.Rows.Remove(dgvDarwinSize.Rows[i]);
                            dgvDarwinSize.Height = dgvDarwinSize.Rows.Count * dgvDarwinSize.RowTemplate.Height + dgvDarwinSize.ColumnHeadersHeight;
                        }
                    }
                    // Once the last row is gone, the grid is hidden rather than left as an empty
                    // header.
                    if (dgvDarwinSize.Rows.Count == 0)
                    {
                        dgvDarwinSize.Visible = false;
                    }
                }
            }
        }
        #endregion
    }
}
