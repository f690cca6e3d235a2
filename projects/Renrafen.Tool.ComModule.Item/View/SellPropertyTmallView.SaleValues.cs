/*
 * Moves sale-property data between saved lists and the grid dgvSell. Whether lblThird or lblSize
 * holds text decides whether each row is keyed by one, two or three properties. LoadSellProDgv
 * matches saved SellPropertyItem entries to rows and fills price, quantity, outer id, barcode and
 * extra sku columns. GetSellPropertyViewEntity walks the property groups in flpSellPro to build
 * PropertyItem entries, then reads each dgvSell row back into a SellPropertyItem. Both use the
 * same formats: SellProInfos is colon-separated segments joined by '|' with the value fourth, and
 * NewSkuInfo is "column:value;" pairs. initThirdFlp resets flpThird so lblThird is its only child.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using Autofac;
using Microsoft.Win32;
using Renrafen.CommonUtil;
using System;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Depend;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class SellPropertyTmallView : XtraUserControl, ISellPropertyTmallView
    {
        /// <summary>
        /// 把已保存的销售属性值填入销售属性表格
        /// </summary>
        /// <param name="spProValueList"></param>
        private void LoadSellProDgv(IList<SellPropertyItem> spProValueList)
        {
            // Text in the size label means rows carry a size next to the color, so saved keys are
            // matched as two or three '|' segments; otherwise each key is a single color segment
            // or a plain tag.
            if (!string.IsNullOrEmpty(lblSize.Text))
            {

                // Every row is tested against every saved item, so if two items match one row, the
                // later item in the list wins.
                foreach (DataGridViewRow dgr in dgvSell.Rows)
                {
                    foreach (SellPropertyItem item in spProValueList)
                    {
                        // Two segments mean color and size; three add the third property. For
                        // example "a:b:c:Red|d:e:f:M" gives two segments.
                        string[] props = item.SellProInfos.Split('|');
                        if (props.Length == 2)
                        {
                            string[] pr = props[0].Split(':');
                            string[] pr1 = props[1].Split(':');
                            // Only segments with exactly four colon fields are used, and field 3
                            // holds the shown value. A value that itself contains ':' splits into
                            // more fields and the item is skipped.
                            if (pr.Length == 4 && pr1.Length == 4)
                            {
                                // && binds tighter than ||, so the row matches with the segments
                                // in either order. A row with Color=Red and Size=M matches both
                                // "..:Red|..:M" and "..:M|..:Red".
                                if (dgr.Cells["Color"].Value.ToString() == pr[3] && dgr.Cells["Size"].Value.ToString() == pr1[3] || dgr.Cells["Size"].Value.ToString() == pr[3] && dgr.Cells["Color"].Value.ToString() == pr1[3])
                                {
                                    // The four fixed columns are overwritten from the saved item;
                                    // the column names must exist in dgvSell or the indexer
                                    // throws.
                                    dgr.Cells["Price"].Value = item.Price;
                                    dgr.Cells["Num"].Value = item.Nums;
                                    dgr.Cells["skuOuterId"].Value = item.Code;
                                    dgr.Cells["barcode"].Value = item.BarCode;
                                    if (!string.IsNullOrEmpty(item.NewSkuInfo))
                                    {
                                        // NewSkuInfo uses the "columnName:value;" pairs that
                                        // GetSellPropertyViewEntity builds. For example
                                        // "sku_a:1;custom_prop_b:x;" splits into "sku_a:1",
                                        // "custom_prop_b:x" and a trailing empty piece.
                                        string[] ccc = item.NewSkuInfo.Split(';');
                                        foreach (string cc in ccc)
                                        {
                                            if (cc.IndexOf(":") > 0)//多次修改时，最后的分号&alert%4;会被吃掉
                                            {
                                                string[] ccc1 = cc.Split(':');
                                                // A value containing ':' splits into more than two
                                                // parts, so that pair is not restored.
                                                if (ccc1.Length == 2)
                                                {
                                                    // The pair is written only when a column of that
                                                    // name exists in the grid; names with no column are
                                                    // dropped.
                                                    foreach (DataGridViewColumn dc in dgvSell.Columns)
                                                    {
                                                        if (dc.Name == ccc1[0])
                                                        {
                                                            dgr.Cells[dc.Name].Value = ccc1[1];
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (props.Length == 3)
                        {
                            // The three-segment form adds the third property's segment after color
                            // and size.
                            string[] pr = props[0].Split(':');
                            string[] pr1 = props[1].Split(':');
                            string[] pr2 = props[2].Split(':');
                            if (pr.Length == 4 && pr1.Length == 4 && pr2.Length == 4)
                            {
                                // The parentheses keep the either-order color/size test together,
                                // while the third segment must always be last and equal the Third
                                // cell.
                                if ((dgr.Cells["Color"].Value.ToString() == pr[3] && dgr.Cells["Size"].Value.ToString() == pr1[3] || dgr.Cells["Size"].Value.ToString() == pr[3] && dgr.Cells["Color"].Value.ToString() == pr1[3]) && dgr.Cells["Third"].Value.ToString() == pr2[3])
                                {
                                    // The same four fixed columns are copied as in the two-segment
                                    // case.
                                    dgr.Cells["Price"].Value = item.Price;
                                    dgr.Cells["Num"].Value = item.Nums;
                                    dgr.Cells["skuOuterId"].Value = item.Code;
                                    dgr.Cells["barcode"].Value = item.BarCode;
                                    if (!string.IsNullOrEmpty(item.NewSkuInfo))
                                    {
                                        // The extra sku columns are restored with the same pair
                                        // parsing as above.
                                        string[] ccc = item.NewSkuInfo.Split(';');
                                        foreach (string cc in ccc)
                                        {
                                            if (cc.IndexOf(":") > 0)//多次修改时，最后的分号&alert%4;会被吃掉
                                            {
                                                string[] ccc1 = cc.Split(':');
                                                if (ccc1.Length == 2)
                                                {
                                                    foreach (DataGridViewColumn dc in dgvSell.Columns)
                                                    {
                                                        if (dc.Name == ccc1[0])
                                                        {
                                                            dgr.Cells[dc.Name].Value = ccc1[1];
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                }

            }
            else
            {
                // With no size dimension, each row is keyed by color alone or by its Tag.
                foreach (DataGridViewRow dgr in dgvSell.Rows)
                {
                    foreach (SellPropertyItem item in spProValueList)
                    {
                        string temp = item.SellProInfos;
                        // The whole key is split on ':'. Four fields mean a color key
                        // "x:y:z:value", and one field means the key has no colon at all.
                        string[] props = temp.Split(':');
                        if (props.Length == 4)
                        {
                            // Only the color value in field 3 is compared; the first three fields
                            // are ignored for matching.
                            if (dgr.Cells["Color"].Value.ToString() == props[3])
                            {
                                dgr.Cells["Price"].Value = item.Price;
                                dgr.Cells["Num"].Value = item.Nums;
                                dgr.Cells["skuOuterId"].Value = item.Code;
                                dgr.Cells["barcode"].Value = item.BarCode;
                                if (!string.IsNullOrEmpty(item.NewSkuInfo))
                                {
                                    // The extra sku pairs are restored the same way as in the
                                    // multi-property branches.
                                    string[] ccc = item.NewSkuInfo.Split(';');

                                    foreach (string cc in ccc)
                                    {
                                        if (cc.IndexOf(":") > 0)//多次修改时，最后的分号&alert%4;会被吃掉
                                        {
                                            string[] ccc1 = cc.Split(':');
                                            if (ccc1.Length == 2)
                                            {
                                                foreach (DataGridViewColumn dc in dgvSell.Columns)
                                                {
                                                    if (dc.Name == ccc1[0])
                                                    {
                                                        dgr.Cells[dc.Name].Value = ccc1[1];
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        else if (props.Length == 1)
                        {
                            // A key with no colon is compared with the whole row Tag.
                            // DataConvert.ToString is used because the Tag may be null.
                            if (DataConvert.ToString(dgr.Tag) == temp)
                            {
                                dgr.Cells["Price"].Value = item.Price;
                                dgr.Cells["Num"].Value = item.Nums;
                                dgr.Cells["skuOuterId"].Value = item.Code;
                                dgr.Cells["barcode"].Value = item.BarCode;
                                if (!string.IsNullOrEmpty(item.NewSkuInfo))
                                {
                                    // A row matched by tag gets its extra sku columns restored
                                    // like the others.
                                    string[] ccc = item.NewSkuInfo.Split(';');
                                    foreach (string cc in ccc)
                                    {
                                        if (cc.IndexOf(":") > 0)//多次修改时，最后的分号&alert%4;会被吃掉
                                        {
                                            string[] ccc1 = cc.Split(':');
                                            if (ccc1.Length == 2)
                                            {
                                                foreach (DataGridViewColumn dc in dgvSell.Columns)
                                                {
                                                    if (dc.Name == ccc1[0])
                                                    {
                                                        dgr.Cells[dc.Name].Value = ccc1[1];
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 收集选中的销售属性及每组的价格、库存等信息
        /// </summary>
        public SellPropertyTmallViewEntity GetSellPropertyViewEntity(int sortid)
        {
            ImageOperator io = new ImageOperator();
            SellPropertyTmallViewEntity sellPropertyViewEntity = new SellPropertyTmallViewEntity();//最后要返回的对象
            List<PropertyItem> pivList = new List<PropertyItem>();//属性翻译table
            List<SellPropertyItem> spiList = new List<SellPropertyItem>();//属性信息table，每组的库存价格等信息
            // TempId is copied from this control's field so the result keeps the template it was
            // built from.
            sellPropertyViewEntity.TempId = TempId;
            // Each top-level FlowLayoutPanel in flpSellPro is one property group, and other
            // top-level controls are ignored. The exact GetType comparison also skips subclasses
            // of FlowLayoutPanel.
            foreach (Control ctl in this.flpSellPro.Controls)
            {
                //遍历每一个属性分组（包括多个自定义属性）
                if (ctl.GetType() == typeof(FlowLayoutPanel))
                {
                    // A first pass finds the checked size-group radio before the second pass, so
                    // every item in the group gets the same SizeGroup whatever order the controls
                    // are in.
                    string sizeGroup = null;//尺码组信息（“均码”和“多尺码”）
                    foreach (Control cr in ctl.Controls)
                    {
                        if (cr.GetType() == typeof(RadioButton))//尺码组选项
                        {
                            RadioButton item = cr as RadioButton;
                            if (item.Checked)
                            {
                                RENRAFEN.Schema.Options.Option tltl = new RENRAFEN.Schema.Options.Option();
                                // The radio's Tag must be an Option; the new Option made just
                                // above is replaced at once by this cast.
                                tltl = item.Tag as RENRAFEN.Schema.Options.Option;
                                sizeGroup = tltl.Value;
                                // Only the first checked radio in the group is taken.
                                break;
                            }

                        }
                    }
                    // The second pass sets the selectRedioBtn field when a checked radio is found.
                    // Nested panels later in the same Controls order are gated on it, and it keeps
                    // the previous group's value when this group has no checked radio.
                    foreach (Control cr in ctl.Controls)
                    {
                        if (cr.GetType() == typeof(RadioButton))//选择的规则
                        {
                            RadioButton item = cr as RadioButton;
                            if (item.Checked)
                            {
                                RENRAFEN.Schema.Options.Option he = item.Tag as RENRAFEN.Schema.Options.Option;
                                selectRedioBtn = he.Value;
                            }
                        }
                        if (cr.GetType() == typeof(CheckBox))//当前分组里选中的属性值（CheckBox）
                        {
                            // Only checked boxes become PropertyItem entries. The checkbox Tag
                            // holds the value and must be non-null.
                            CheckBox chk = cr as CheckBox;
                            if (chk.Checked)
                            {
                                PropertyItem pi = new PropertyItem();
                                pi.Name = chk.Text;
                                pi.Value = chk.Tag.ToString();

                                // The property id is looked up from the category id and the option
                                // value.
                                pi.PropertyId = ProductData.GetPropertyIdByProValue(sortid.ToString(), pi.Value);
                                if (dgvColor.Rows.Count >= 0)
                                {
                                    // Alias and picture come from the dgvColor row whose Color
                                    // text equals the checkbox text; if several rows match, the
                                    // last one wins.
                                    foreach (DataGridViewRow dr in dgvColor.Rows)
                                    {
                                        if (dr.Cells["Color"].Value.ToString() == pi.Name)
                                        {
                                            pi.Aliasname = DataConvert.ToString(dr.Cells["Remark"].Value);
                                            pi.PicFile = DataConvert.ToString(dr.Cells["Pic"].Tag);
                                        }
                                    }
                                }
                                // When no color alias was found, the Remark of a size row with the
                                // same text is tried.
                                if (string.IsNullOrEmpty(pi.Aliasname))
                                {
                                    foreach (DataGridViewRow dr in dgvSize.Rows)
                                    {
                                        if (dr.Cells["Size"].Value.ToString() == pi.Name)
                                        {
                                            pi.Aliasname = DataConvert.ToString(dr.Cells["Remark"].Value);

                                        }
                                    }
                                }

                                string sizeMapping = "";
                                    // For this mode, a size mapping is built from dgvDarwinSize:
                                    // each column except Size gives "name:header:value;". Column
                                    // c1 with header H1 and value 90 for this size gives
                                    // "c1:H1:90;", and with no matching row it gives "c1:H1;".
                                    if (isDarwin)
                                    {
                                        if (dgvDarwinSize.Rows.Count >= 0)
                                        {
                                            foreach (DataGridViewColumn dc in dgvDarwinSize.Columns)
                                            {
                                                if (dc.Name != "Size")
                                                {
                                                    sizeMapping = sizeMapping + dc.Name + ":" + dc.HeaderText;
                                                    foreach (DataGridViewRow dr in dgvDarwinSize.Rows)
                                                    {
                                                        if (dr.Cells["Size"].Value.ToString() == pi.Name)
                                                        {
                                                            sizeMapping = sizeMapping + ":" + DataConvert.ToString(dr.Cells[dc.Name].Value);
                                                        }
                                                    }
                                                    sizeMapping += ";";
                                                }

                                            }

                                        }
                                        // The mapping is kept only when its first entry has three
                                        // fields with a non-empty value. "c1:H1:90;c2:H2;" is
                                        // kept, but "c1:H1;c2:H2:5;" leaves SizeMapping unset.
                                        if (sizeMapping.IndexOf(";") > 0)
                                        {
                                            string[] ccc = sizeMapping.Split(';');
                                            if (ccc.Length > 0)
                                            {
                                                string[] ddd = ccc[0].Split(':');
                                                if (ddd.Length == 3)
                                                {
                                                    if (!string.IsNullOrEmpty(ddd[2]))
                                                    {
                                                        pi.SizeMapping = sizeMapping;
                                                    }
                                                }

                                            }
                                        }


                                    }

                                // The item is added even when no alias, picture or mapping was
                                // found.
                                pivList.Add(pi);
                            }
                        }
                        else if (cr.GetType() == typeof(TextBox))//自定义属性值
                        {
                            // A text box placed directly in a group is always added, even with
                            // empty text. Its Tag must be non-null, and it gets a color alias but
                            // no size mapping or size group.
                            TextBox txt = cr as TextBox;
                                PropertyItem pi = new PropertyItem();
                                pi.Name = txt.Text;
                                pi.Value = txt.Tag.ToString();
                                pi.PropertyId =ProductData.GetPropertyIdByProValue(sortid.ToString(), pi.Value);
                                if (dgvColor.Rows.Count >= 0)
                                {
                                    foreach (DataGridViewRow dr in dgvColor.Rows)
                                    {
                                        if (dr.Cells["Color"].Value.ToString() == pi.Name)
                                        {
                                            pi.Aliasname = DataConvert.ToString(dr.Cells["Remark"].Value);
                                            pi.PicFile = DataConvert.ToString(dr.Cells["Pic"].Tag);
                                        }
                                    }
                                }
                                pivList.Add(pi);
                        }
                        else if (cr.GetType() == typeof(FlowLayoutPanel))//自定义属性
                        {
                            // When a radio value is selected, a nested panel is used only if its
                            // Tag is a Rule whose DependGroup has an expression with that value. A
                            // panel without a Rule is then skipped, and with no selected value
                            // every nested panel is used.
                            if (!string.IsNullOrEmpty(selectRedioBtn))
                            {
                                bool flag = false;
                                Rule rule = cr.Tag as Rule;
                            if (rule!=null)
                                {
                                    DependGroup dGroup = rule.DependGroup;
                                    List<DependExpress> expList = dGroup.GetDependExpressList();
                                    if (expList != null && expList.Count >= 0)
                                    {
                                        foreach (DependExpress express in expList)
                                        {
                                            if (express.Value == selectRedioBtn)
                                            {
                                                flag = true; 
                                            }
                                        }
                                    }
                                }
                                if (!flag)
                                {
                                    // continue moves on to the next control of the group, so none
                                    // of this panel's boxes are added.
                                    continue;
                                }

                            }
                            //这是非枚举的自定义属性
                            foreach (Control crr in cr.Controls)
                            {
                                if (crr.GetType() == typeof(CheckBox))
                                {
                                    CheckBox chk = crr as CheckBox;
                                    if (chk.Checked)
                                    {
                                        // A checked box in a nested panel gets a size mapping from
                                        // every dgvSize column except Size and Remark, in the same
                                        // "name:header:value;" form.
                                        PropertyItem pi = new PropertyItem();
                                        string sizeMapping = "";
                                        pi.Name = chk.Text;
                                        pi.Value = chk.Tag.ToString();
                                        pi.PropertyId = ProductData.GetPropertyIdByProValue(sortid.ToString(), pi.Value);
                                        if (dgvSize.Rows.Count >= 0)
                                        {
                                                foreach (DataGridViewColumn dc in dgvSize.Columns)
                                                {
                                                    if (dc.Name != "Size" && dc.Name != "Remark")
                                                    {
                                                        sizeMapping = sizeMapping + dc.Name + ":" + dc.HeaderText;
                                                        // Every size row whose text matches appends its
                                                        // value, so duplicate size rows give an entry with
                                                        // extra fields.
                                                        foreach (DataGridViewRow dr in dgvSize.Rows)
                                                        {
                                                            if (dr.Cells["Size"].Value.ToString() == pi.Name)
                                                            {
                                                                sizeMapping = sizeMapping + ":" + DataConvert.ToString(dr.Cells[dc.Name].Value);
                                                            }
                                                        }
                                                        sizeMapping += ";";
                                                    }

                                                }

                                                // The alias is the Remark of the last matching size
                                                // row.
                                                foreach (DataGridViewRow dr in dgvSize.Rows)
                                                {
                                                    if (dr.Cells["Size"].Value.ToString() == pi.Name)
                                                    {
                                                        pi.Aliasname = DataConvert.ToString(dr.Cells["Remark"].Value);

                                                    }
                                                }
                                        }
                                        // The size group found in the first pass is attached here,
                                        // along with the mapping, even when the mapping is empty.
                                        pi.SizeGroup = sizeGroup;
                                        pi.SizeMapping = sizeMapping;
                                        //非多尺码，排除重复属性
                                        if (!pivList.Contains(pi))
                                        {
                                            pivList.Add(pi);
                                        }


                                    }
                                }
                                else if (crr.GetType() == typeof(TextBox) && crr.Tag != null)
                                {
                                    // Nested text boxes need a Tag and non-empty text; empty ones
                                    // add nothing.
                                    TextBox txt = crr as TextBox;
                                    if (!string.IsNullOrEmpty(txt.Text) && txt.Tag != null)
                                    {
                                        PropertyItem pi = new PropertyItem();
                                        string sizeMapping = "";
                                        pi.Name = txt.Text;
                                        pi.Value = txt.Tag.ToString();
                                        if (dgvSize.Rows.Count >= 0)
                                        {
                                                foreach (DataGridViewColumn dc in dgvSize.Columns)
                                                {
                                                    if (dc.Name != "Size" && dc.Name != "Remark")
                                                    {
                                                        // For the "均码" entry, each column name gets "_range"
                                                        // unless the name already contains it after the
                                                        // first character. Column "chest" becomes
                                                        // "chest_range:header", while "chest_range" stays as
                                                        // is.
                                                        if (pi.Name == "均码")
                                                        {
                                                            if (dc.Name.IndexOf("_range") > 0)
                                                            {
                                                                sizeMapping = sizeMapping + dc.Name + ":" + dc.HeaderText;
                                                            }
                                                            else
                                                            {
                                                                sizeMapping = sizeMapping + dc.Name + "_range" + ":" + dc.HeaderText;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sizeMapping = sizeMapping + dc.Name + ":" + dc.HeaderText;
                                                        }
                                                        foreach (DataGridViewRow dr in dgvSize.Rows)
                                                        {
                                                            if (dr.Cells["Size"].Value.ToString() == pi.Name)
                                                            {
                                                                sizeMapping = sizeMapping + ":" + DataConvert.ToString(dr.Cells[dc.Name].Value);
                                                                // The break means only the first matching size row
                                                                // gives a value here, unlike the checkbox branch,
                                                                // which appends every match.
                                                                break;
                                                            }
                                                        }
                                                        sizeMapping += ";";
                                                    }
                                                }

                                                foreach (DataGridViewRow dr in dgvSize.Rows)
                                                {
                                                    if (dr.Cells["Size"].Value.ToString() == pi.Name)
                                                    {
                                                        // The alias is set only from a non-null Remark, so a
                                                        // row with no remark leaves it empty.
                                                        if (dr.Cells["Remark"].Value != null)
                                                        {
                                                            pi.Aliasname = DataConvert.ToString(dr.Cells["Remark"].Value);
                                                        }
                                                    }
                                                }
                                        }

                                        //根据扩展属性Keys查询
                                        //获取扩展属性
                                        IList<Sys_sysProperty> list = ProductData.GetPropertyBySortId(sortid);
                                        // The property id is the Id of the first category property
                                        // whose Keys equals numId. Each non-match sets 0, but the
                                        // break after a match keeps the found Id, and an empty
                                        // list gives 0.
                                        if (list.Count>0)
                                        {
                                            foreach (var item in list)
                                            {
                                                if (item.Keys == numId)
                                                {
                                                    pi.PropertyId = item.Id;
                                                    break;
                                                }
                                                else
                                                {
                                                    pi.PropertyId = 0;
                                                }                                 
                                            }
                                        }
                                        else
                                        {
                                            pi.PropertyId = 0;
                                        }                            
                                        // Mapping and size group are set after the id lookup, and
                                        // the item is added without a duplicate check.
                                        pi.SizeMapping = sizeMapping;
                                        pi.SizeGroup = sizeGroup;
                                        pivList.Add(pi);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Rows are read back in the same mode order: third dimension first, then size, then
            // color only.
            if (!string.IsNullOrEmpty(lblThird.Text))
            {
                if (dgvSell != null && dgvSell.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSell.Rows.Count; i++)
                    {
                        SellPropertyItem sellItem = new SellPropertyItem();
                        DataGridViewRow dr = dgvSell.Rows[i];
                        // In three-property mode the row Tag is copied as the key unchanged, and
                        // no NewSkuInfo is collected.
                        sellItem.SellProInfos = DataConvert.ToString(dr.Tag);
                        // DataConvert turns empty or non-numeric price and quantity cells into
                        // numbers, so a blank cell does not throw here.
                        sellItem.Price = DataConvert.ToDecimal(dr.Cells["Price"].Value);
                        sellItem.Nums = DataConvert.ToInt(dr.Cells["Num"].Value);
                        // Code and BarCode stay at their defaults when the cell is null.
                        if (dr.Cells["skuOuterId"].Value != null)
                        {
                            sellItem.Code = dr.Cells["skuOuterId"].Value.ToString();
                        }
                        if (dr.Cells["barCode"].Value != null)
                        {
                            sellItem.BarCode = dr.Cells["barCode"].Value.ToString();
                        }
                        spiList.Add(sellItem);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(lblSize.Text))
            {
                if (dgvSell != null && dgvSell.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSell.Rows.Count; i++)
                    {
                        SellPropertyItem sellItem = new SellPropertyItem();
                        DataGridViewRow dr = dgvSell.Rows[i];
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Tag)))
                        {
                            // The key is rebuilt from the first three fields of each Tag segment
                            // plus the current Color and Size cell text, so edited cell text
                            // replaces field 3. Tag "1:2:3:Red|4:5:6:M" with Color "Crimson" gives
                            // "1:2:3:Crimson|4:5:6:M". The Tag needs a '|' and at least three
                            // colon fields in each segment.
                            string[] sss = dr.Tag.ToString().Split('|');
                            string[] sss0 = sss[0].Split(':');
                            string[] sss1 = sss[1].Split(':');
                            sellItem.SellProInfos = sss0[0] + ":" + sss0[1] + ":" + sss0[2] + ":" + DataConvert.ToString(dr.Cells["Color"].Value)
                           + "|" + sss1[0] + ":" + sss1[1] + ":" + sss1[2] + ":" + DataConvert.ToString(dr.Cells["Size"].Value);//这只是颜色与尺码的2级
                        }
                        else
                        {
                            // A row with an empty Tag keeps an empty key.
                            sellItem.SellProInfos = DataConvert.ToString(dr.Tag);
                        }

                        sellItem.Price = DataConvert.ToDecimal(dr.Cells["Price"].Value);
                        sellItem.Nums = DataConvert.ToInt(dr.Cells["Num"].Value);
                        if (dr.Cells["skuOuterId"].Value != null)
                        {
                            sellItem.Code = dr.Cells["skuOuterId"].Value.ToString();
                        }
                        if (dr.Cells["barCode"].Value != null)
                        {
                            sellItem.BarCode = dr.Cells["barCode"].Value.ToString();
                        }
                        // Columns whose names contain "sku" or "custom_prop", except the four
                        // fixed sku_ columns, go into NewSkuInfo as "name:value;". Concatenating
                        // to a null string treats it as empty, so column sku_x with value 5 gives
                        // "sku_x:5;".
                        foreach (DataGridViewColumn item in dgvSell.Columns)
                        {
                            if (item.Name == "sku_barcode" || item.Name == "sku_outerId" || item.Name == "sku_quantity" || item.Name == "sku_price")
                            {

                            }
                            else
                            {
                                if (item.Name.IndexOf("sku") >= 0 || item.Name.IndexOf("custom_prop") >= 0)
                                {
                                    sellItem.NewSkuInfo = sellItem.NewSkuInfo + item.Name + ":" + DataConvert.ToString(dr.Cells[item.Name].Value) + ";";
                                }

                            }
                        }

                        // Each row gives exactly one entry, matched or not, so spiList has as many
                        // entries as dgvSell has rows.
                        spiList.Add(sellItem);
                    }
                }
            }
            else
            {
                if (dgvSell != null && dgvSell.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSell.Rows.Count; i++)
                    {
                        SellPropertyItem sellItem = new SellPropertyItem();
                        DataGridViewRow dr = dgvSell.Rows[i];
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Tag)))
                        {
                            // In color-only mode the key is rebuilt as one segment from the Tag's
                            // first three fields and the Color cell; in Darwin mode the Tag is
                            // kept as is.
                            if (!isDarwin)
                            {
                                string[] sss = dr.Tag.ToString().Split('|');
                                string[] sss0 = sss[0].Split(':');
                                // Only the first '|' segment of the Tag is used, so any later
                                // segments are dropped from the key.
                                sellItem.SellProInfos = sss0[0] + ":" + sss0[1] + ":" + sss0[2] + ":" + DataConvert.ToString(dr.Cells["Color"].Value);
                            }
                            else
                            {
                                sellItem.SellProInfos = DataConvert.ToString(dr.Tag);
                            }

                        }
                        else
                        {
                            sellItem.SellProInfos = DataConvert.ToString(dr.Tag);
                        }
                        // Price, quantity, code and barcode are read the same way as in the size
                        // mode.
                        sellItem.Price = DataConvert.ToDecimal(dr.Cells["Price"].Value);
                        sellItem.Nums = DataConvert.ToInt(dr.Cells["Num"].Value);
                        if (dr.Cells["skuOuterId"].Value != null)
                        {
                            sellItem.Code = dr.Cells["skuOuterId"].Value.ToString();
                        }
                        if (dr.Cells["barCode"].Value != null)
                        {
                            sellItem.BarCode = dr.Cells["barCode"].Value.ToString();
                        }
                        // The extra sku columns are collected here with the same name filter and
                        // "name:value;" format as the size mode.
                        foreach (DataGridViewColumn item in dgvSell.Columns)
                        {
                            if (item.Name == "sku_barcode" || item.Name == "sku_outerId" || item.Name == "sku_quantity" || item.Name == "sku_price")
                            {

                            }
                            else
                            {
                                if (item.Name.IndexOf("sku") >= 0 || item.Name.IndexOf("custom_prop") >= 0)
                                {
                                    sellItem.NewSkuInfo = sellItem.NewSkuInfo + item.Name + ":" + DataConvert.ToString(dr.Cells[item.Name].Value) + ";";
                                }

                            }
                        }
                        string ss = sellItem.NewSkuInfo.Trim(';');
                        spiList.Add(sellItem);
                    }
                }
            }

            // SysSortId and ItemId come from the sellPropertyTmallViewEntity field, so that entity
            // must be set before this method is called.
            sellPropertyViewEntity.SellPropertyList = pivList;
            sellPropertyViewEntity.SellPropertyValueList = spiList;
            sellPropertyViewEntity.SysSortId = sellPropertyTmallViewEntity.SysSortId;
            sellPropertyViewEntity.ItemId = this.sellPropertyTmallViewEntity.ItemId;
            return sellPropertyViewEntity;
        }
        /// <summary>
        /// Lays out flpThird with a border, grow-and-shrink auto size and a 720 width, with
        /// lblThird at 710. Each Anchor assignment replaces the one before, so Top is the anchor
        /// that remains.
        /// </summary>
        private void initThirdFlp()
        {
            this.flpThird.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpThird.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpThird.AutoSize = true;
            this.flpThird.Width = 720;
            this.flpThird.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.flpThird.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flpThird.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.flpThird.Dock = System.Windows.Forms.DockStyle.None;
            this.lblThird.Width = 710;
            // Clearing first removes any third-property controls added before, so lblThird is the
            // panel's only child afterwards.
            this.flpThird.Controls.Clear();
            this.flpThird.Controls.Add(lblThird);
        }
    }
}
