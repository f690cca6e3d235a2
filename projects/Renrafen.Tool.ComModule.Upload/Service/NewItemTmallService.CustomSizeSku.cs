/*
 * Builds the size, colour and SKU field values of a new item's schema from the request's
 * comma-separated SKU strings and the item's stored Sp_property rows. It first picks the
 * std_size_group option, which decides whether sizes go through the standard-size path or the
 * custom-size path. It then fills the sku multi-complex field with one entry per SKU. Along the
 * way it collects the distinct sizes, custom size descriptions, size pid flag and colour pid that
 * the later std_size_extends, prop_extend and size_mapping_template_id sections need, so the sku
 * section must run before them. Each output field is a fresh copy of its schema field, holding
 * only Id and Name, and is appended to itemaddFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.Tool.ComModule.DbEntity;
using RENRAFEN.Schema;
using RENRAFEN.Schema.Values;
using Renrafen.ToolBox.Common;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Enums;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Values.Picture;
using RENRAFEN.Schema.FieldInfos;
using SKUOptions.Core.Entity;
using SKUOptions;
using Top.Api.Util;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal partial class NewItemTmallService : TaobaoService
    {
        private void DoCustomSizeSku(
            IDictionary<string, Field> addItemId2Field,
            ItemAddRequest request,
            List<Field> itemaddFields,
            List<string> hasDealFieldIds,
            Dictionary<string, string> dicProValueAndUrl, Sp_item spItem)
        {
            // All four ids are recorded in hasDealFieldIds before any check, so they count as
            // handled even when addItemId2Field lacks them and nothing is emitted for them.
            hasDealFieldIds.Add("std_size_group");
            hasDealFieldIds.Add("custom_prop_field_key");
            hasDealFieldIds.Add("sku");
            hasDealFieldIds.Add("size_mapping_template_id");
            // The property rows are read once here and shared by the size-group choice and the
            // alias and mapping dictionaries built after the sku section. Per-SKU alias lookups
            // further down query the DAO separately.
            IList<Sp_property> spPropertys = _spPropertyDao.GetList(spItem.Id);
            string sizeValue = string.Empty;
            //std
            if (addItemId2Field.ContainsKey("std_size_group"))
            {
                // The schema field serves only as a source of Id, Name and options. Values go on
                // the new copy, which is what gets added to itemaddFields.
                SingleCheckField std_size_group = addItemId2Field["std_size_group"] as SingleCheckField;
                SingleCheckField singleStdSizeGroup = new SingleCheckField()
                {
                    Id=std_size_group.Id,
                    Name = std_size_group.Name
                };
                itemaddFields.Add(singleStdSizeGroup);

                string sizeGroupValue = string.Empty;
                // When several rows carry a SizeGroup, the loop keeps the last non-empty one. If
                // no row has one, sizeGroupValue stays empty and the else branch below picks the
                // option containing 自定义.
                if (spPropertys != null && spPropertys.Count > 0)
                {
                    foreach (var sp in spPropertys)
                    {
                        if (!string.IsNullOrEmpty(sp.SizeGroup))
                        {
                            sizeGroupValue = sp.SizeGroup;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sizeGroupValue))
                {
                    // The match must be exact on the option's Value. sizeValue is set only when
                    // the matched option does not contain 自定义, and a non-empty sizeValue later
                    // sends the sku section down the std_size_prop path. Otherwise the custom-size
                    // input path is used.
                    Option optionSizeGroup = std_size_group.GetOptions().Find((Option o) => o.Value == sizeGroupValue);
                    if (optionSizeGroup != null)
                    {
                        singleStdSizeGroup.SetValue(optionSizeGroup.Value);
                        if (!sizeGroupValue.Contains("自定义"))
                        {
                            sizeValue = optionSizeGroup.Value;
                        }
                    }
                    else //通过对比标杆的自定义设置
                    {
                        // With no exact match, the first option whose Value contains 自定义 is chosen
                        // instead. sizeValue stays empty, so SKUs are handled as custom sizes.
                        optionSizeGroup = std_size_group.GetOptions()
                            .Find((Option o) => o.Value.Contains("自定义"));
                        if (optionSizeGroup != null)
                        {
                            singleStdSizeGroup.SetValue(optionSizeGroup.Value);
                        }
                    }
                }
                else //没有绑定标杆
                {
                    // Same fallback as above, used when no property row names a size group. If no
                    // option contains 自定义 either, the copied field is added with no value.
                    Option optionSizeGroup = std_size_group.GetOptions()
                        .Find((Option o) => o.Value.Contains("自定义"));
                    if (optionSizeGroup != null)
                    {
                        singleStdSizeGroup.SetValue(optionSizeGroup.Value);
                    }
                }
            }

            // The value written to the copied custom_prop_field_key field is also kept in
            // custom_prop_value. That variable decides which custom_prop_ sub-field id the sku
            // section looks up.
            string custom_prop_value = string.Empty;
            if (addItemId2Field.ContainsKey("custom_prop_field_key"))
            {
                SingleCheckField field = addItemId2Field["custom_prop_field_key"] as SingleCheckField;
                SingleCheckField singleField = new SingleCheckField()
                {
                    Id=field.Id,
                    Name=field.Name
                };
                itemaddFields.Add(singleField);
                // The field is set to an empty string, so custom_prop_value is empty afterwards
                // and the sku section searches for the bare id custom_prop_.
                string value = "";
                singleField.SetValue(value);
                custom_prop_value = value;
            }

            // These locals are filled by the sku section and read after it. selectSizeFieldId
            // keeps the chosen size sub-field id, sizeFieldNameFlag is the size pid prefix,
            // colorPid is the colour pid, and the two dictionaries collect the distinct sizes that
            // drive std_size_extends.
            string selectSizeFieldId = string.Empty;
            string sizeFieldNameFlag = string.Empty;
            string colorPid = string.Empty;
            Dictionary<string, string> dicPidAndValueDesc = new Dictionary<string, string>();
            Dictionary<string, string> dicPidAndValue = new Dictionary<string, string>();
            //sku
            if (addItemId2Field.ContainsKey("sku"))
            {
                // The sku field is rebuilt as one ComplexValue per SKU. Its sub-field list is a
                // template from which the known sub-fields are picked off by id or name.
                MultiComplexField skuField = addItemId2Field["sku"] as MultiComplexField;
                MultiComplexField multiField = new MultiComplexField()
                {
                    Id=skuField.Id,
                    Name=skuField.Name
                };
                itemaddFields.Add(multiField);

                // Each sub-field claimed below is removed from fieldList. The generic loop at the
                // end of each SKU then only handles the sub-fields nothing else claimed.
                List<Field> fieldList = skuField.GetFieldList();
                string groupValue = string.Empty;
                if (!string.IsNullOrEmpty(sizeValue))
                {
                    // A standard size value is expected as three colon-separated parts, which are
                    // joined as first_third. For example "g:x:y" gives groupValue "g_y". Any other
                    // part count leaves groupValue empty, which selects the custom path below.
                    var groupArr = sizeValue.Split(':');
                    if (groupArr.Length == 3)
                    {
                        groupValue = groupArr[0] + "_" + groupArr[2];
                    }
                }
                string groupId = string.Empty;
                string groupFid = string.Empty;
                SingleCheckField std_size_prop = null;
                InputField member = null;
                if (!string.IsNullOrEmpty(groupValue))
                {
                    // Standard path: the size sub-field is the first whose Id contains
                    // std_size_prop. groupId is the Id with that prefix stripped; for example
                    // "std_size_prop_111_222" gives "111_222".
                    std_size_prop = fieldList.Find((f) => f.Id.IndexOf("std_size_prop") >= 0) as SingleCheckField;
                    if (std_size_prop != null)
                    {
                        fieldList.Remove(std_size_prop);
                        groupId = std_size_prop.Id.Replace("std_size_prop_", "");
                        groupFid = std_size_prop.Id;
                    }
                }
                else
                {
                    // Custom path: the size sub-field is the first one whose Name contains 尺码. It
                    // is kept only if it is an InputField, because the as cast yields null
                    // otherwise.
                    member = fieldList.Find((f) => f.Name.Contains("尺码")) as InputField;
                    if (member != null)
                    {
                        fieldList.Remove(member);
                        groupId = member.Id.Replace("std_size_prop_", "");
                        groupFid = member.Id;
                    }
                }

                // If neither lookup found a field, the first input sub-field whose Name contains
                // 自定义 is tried instead. This covers a failed std_size_prop search as well.
                if (std_size_prop == null && member == null)
                {
                    member = fieldList.Find((f) => f.Name.Contains("自定义")) as InputField;
                    if (member != null)
                    {
                        fieldList.Remove(member);
                        groupId = member.Id.Replace("std_size_prop_", "");
                        groupFid = member.Id;
                    }
                }

                selectSizeFieldId = groupFid;
                //拿到标杆的ID
                int index = groupId.IndexOf("_");
                if (index > 0)
                {
                    sizeFieldNameFlag = groupId.Substring(0, index);
                }
                //input
                string inSizeFieldId = "in_" + groupFid;
                InputField in_size_prop = fieldList
                    .Find((f) => f.Id == inSizeFieldId) as InputField;
                fieldList.Remove(in_size_prop);

                //颜色
                Field sku_prop_color = fieldList
                    .Find((f) => f.Name.Contains("颜色"));
                // The colour pid comes from the field Id: "prop_X" gives "X" for a single-check
                // field, and "in_prop_X" gives "X" otherwise. The colour field is then removed so
                // the generic loop does not fill it again.
                if (sku_prop_color != null)
                {
                    if (sku_prop_color.Type == FieldTypeEnum.SingleCheck)
                    {
                        colorPid = sku_prop_color.Id.Replace("prop_", "");
                    }
                    else
                    {
                        colorPid = sku_prop_color.Id.Replace("in_prop_", "");
                    }
                    fieldList.Remove(sku_prop_color);
                }

                //custom prop
                string custom_propId = "custom_prop_";
                // A custom prop value of the form "a:b" turns the lookup id into "custom_prop_a".
                // Any other shape leaves the id as "custom_prop_".
                if (!string.IsNullOrEmpty(custom_prop_value))
                {
                    var valueArr = custom_prop_value.Split(':');
                    if (valueArr.Length == 2)
                    {
                        custom_propId += valueArr[0];
                    }
                }
                SingleCheckField custom_prop = fieldList
                    .Find((f) => f.Id == custom_propId) as SingleCheckField;
                fieldList.Remove(custom_prop);

                //price
                InputField sku_price = fieldList
                    .Find((f) => f.Id == "sku_price") as InputField;
                fieldList.Remove(sku_price);

                //quantity
                InputField sku_quantity = fieldList
                    .Find((f) => f.Id == "sku_quantity") as InputField;
                fieldList.Remove(sku_quantity);

                //sku_outerId
                InputField sku_outerId = fieldList
                    .Find((f) => f.Id == "sku_outerId") as InputField;
                fieldList.Remove(sku_outerId);

                //barcode
                InputField sku_barcode = fieldList
                    .Find((f) => f.Id == "sku_barcode") as InputField;
                fieldList.Remove(sku_barcode);

                //MarketTime
                InputField MarketTime = fieldList
                    .Find((f) => f.Id == "sku_MarketTime") as InputField;
                // Unlike the other fixed sub-fields, sku_MarketTime is removed only when present.
                // When it is present, every SKU gets the current local date.
                if (MarketTime != null)
                {
                    fieldList.Remove(MarketTime);
                }

                List<ComplexValue> cvList = new List<ComplexValue>();
                Dictionary<string, string> dicValue = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(request.SkuProperties))
                {
                    // The request strings are parallel lists split on commas, and entry i of each
                    // belongs to SKU i. All of them must have at least as many entries as
                    // SkuProperties, because each is indexed by i without a bounds check.
                    string[] skus = request.SkuProperties.Split(',');
                    string[] skuPrices = request.SkuPrices.Split(',');
                    string[] skuQuantities = request.SkuQuantities.Split(',');
                    string[] skuOuterIds = request.SkuOuterIds.Split(',');
                    string[] skuBarcode = request.SkuBarcode.Split(',');
                    string[] skuHdHeight = request.SkuHdHeight.Split(',');
                    for (int i = 0; i < skus.Length; i++)
                    {
                        // dicValue is shared across iterations and cleared for each SKU. It maps
                        // each pid in this SKU's property string to the value used for generic
                        // sub-fields. A pid repeated within one SKU string makes Add throw.
                        dicValue.Clear();
                        string sizeGrpValue = string.Empty;
                        string customSizeValue = string.Empty;
                        string group = string.Empty;
                        string color = string.Empty;
                        string desc = string.Empty;
                        string customPropValue = string.Empty;
                        string sku = skus[i];
                        // A SKU property string is a semicolon-separated list of pid:vid entries,
                        // with optional extra colon parts. Custom values carry a '$' marker, as in
                        // the example below.
                        var values = sku.Split(';');
                        foreach (var v in values)
                        {
                            string value = v;
                            var valueSp = value.Split(':');
                            //设置尺码
                            if (!string.IsNullOrEmpty(sizeFieldNameFlag) && value.Contains(sizeFieldNameFlag))
                            {
                                //如果是自定义属性则，需要单独提出来
                                if (value.Contains("$"))
                                {
                                    //1630597:37696800:自定义尺码:其他尺寸:12100003049$:$$$$::内销
                                    if (valueSp.Length == 3)
                                    {
                                        // For a three-part custom entry such as "111:-1$:XL/",
                                        // sizeGrpValue becomes "-1" and desc becomes "XL" after
                                        // trimming slashes. customSizeValue is everything before
                                        // the first '$', here "111:-1", and it later keys
                                        // dicPidAndValueDesc.
                                        if (valueSp[1].IndexOf("$") >= 0)
                                        {
                                            sizeGrpValue = valueSp[1].Split('$')[0];
                                        }
                                        desc = DataConvert.ToString(valueSp[2]).Trim('/');
                                    }
                                    customSizeValue = value.Split('$')[0];
                                }
                                else
                                {
                                    // A standard size is keyed as "pid:vid". The item's property
                                    // row for that key supplies the alias text written into the
                                    // in_ size field, and an empty alias writes nothing.
                                    sizeGrpValue = valueSp[0] + ":" + valueSp[1];
                                    Sp_property spProperty = _spPropertyDao.GetProperty(spItem.Id, sizeGrpValue);
                                    if (spProperty != null && !string.IsNullOrEmpty(spProperty.Aliasname))
                                    {
                                        group = spProperty.Aliasname;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(colorPid) && value.Contains(colorPid))
                            {
                                // For a custom colour, the text after the first '$' is split on
                                // ':' and its second part is used. For example "111:-1$:Red" gives
                                // "Red". A plain entry uses its vid, the second colon part.
                                if (value.Contains("$") && value.Contains(":"))
                                {
                                    string[] dollarParts = value.Split('$')[1].Split(':');
                                    if (dollarParts.Length >= 2)
                                    {
                                        color = dollarParts[1];
                                    }
                                }
                                else
                                {
                                    color = value.Split(':')[1];
                                }

                            }
                            else if (custom_prop != null && value.Contains(custom_prop.Name))
                            {
                                // A custom prop entry is expected to have at least four
                                // colon-separated parts, and the fourth becomes the value.
                                customPropValue = valueSp[3];
                            }
                            // When the vid contains '-', as custom values such as "-1001" do, the
                            // third part is stored instead of the vid. For example "5:-1001:Red"
                            // stores "5" → "Red", while "5:28" stores "5" → "28". Entries with a
                            // single part are skipped.
                            if (valueSp.Length >= 2 && valueSp[1].Contains("-"))
                            {
                                if (valueSp.Length >= 3)
                                {
                                    dicValue.Add(valueSp[0], valueSp[2]);
                                }
                            }
                            else
                            {
                                if (valueSp.Length >= 2)
                                {
                                    dicValue.Add(valueSp[0], valueSp[1]);
                                }
                            }
                        }
                        var complexValue = new ComplexValue();
                        // Standard path: the size value goes into the single-check field, and the
                        // alias into the in_ field when both exist. Each distinct size is added
                        // once to dicPidAndValue, which later drives std_size_extends.
                        if (std_size_prop != null)
                        {
                            complexValue.SetSingleCheckFieldValue(std_size_prop.Id, new Value(sizeGrpValue));
                            if (!string.IsNullOrEmpty(group))
                            {
                                if (in_size_prop != null)
                                {
                                    complexValue.SetInputFieldValue(in_size_prop.Id, group);
                                }
                            }
                            if (!dicPidAndValue.ContainsKey(sizeGrpValue))
                            {
                                dicPidAndValue.Add(sizeGrpValue, sizeGrpValue);
                            }
                        }
                        else
                        {
                            // Custom path: only a SKU with a non-empty description writes it into
                            // the size input field. The first description for each customSizeValue
                            // is kept for std_size_extends.
                            if (member != null && !string.IsNullOrEmpty(desc))
                            {
                                complexValue.SetInputFieldValue(member.Id, desc);
                                if (!dicPidAndValueDesc.ContainsKey(customSizeValue))
                                {
                                    dicPidAndValueDesc.Add(customSizeValue, desc);
                                }
                            }
                        }

                        if (sku_prop_color != null)
                        {
                            // The colour field's type decides the setter. A single-check colour
                            // gets the vid-derived value, and an input colour gets the same string
                            // as free text.
                            if (sku_prop_color.Type == FieldTypeEnum.SingleCheck)
                            {
                                complexValue.SetSingleCheckFieldValue(sku_prop_color.Id, new Value(color));
                            }
                            else
                            {
                                complexValue.SetInputFieldValue(sku_prop_color.Id, color);
                            }
                        }

                        if (custom_prop != null)
                        {
                            complexValue.SetSingleCheckFieldValue(custom_prop.Id, new Value(customPropValue));
                        }

                        // Price, quantity, outer id and barcode are copied as text from position i
                        // of their comma lists.
                        if (sku_price != null)
                        {
                            complexValue.SetInputFieldValue(sku_price.Id, DataConvert.ToString(skuPrices[i]));
                        }

                        if (sku_quantity != null)
                        {
                            complexValue.SetInputFieldValue(sku_quantity.Id, DataConvert.ToString(skuQuantities[i]));
                        }

                        if (sku_outerId != null)
                        {
                            complexValue.SetInputFieldValue(sku_outerId.Id, DataConvert.ToString(skuOuterIds[i]));
                        }

                        if (sku_barcode != null)
                        {
                            complexValue.SetInputFieldValue(sku_barcode.Id, DataConvert.ToString(skuBarcode[i]));
                        }

                        if (MarketTime != null)
                        {
                            complexValue.SetInputFieldValue(MarketTime.Id, DateTime.Now.ToString("yyyy-MM-dd"));
                        }

                        // Each unclaimed sub-field can get a value from two sources. Fields whose
                        // Id contains sku_ or custom_prop take it from this SKU's SkuHdHeight
                        // entry, a semicolon list of "fieldId:value" pairs. Any field whose Id
                        // minus "prop_" is a pid in dicValue takes it from dicValue. Only
                        // single-check and input fields are written.
                        foreach (var f in fieldList)
                        {
                            if (f.Id.IndexOf("sku_") >= 0 || f.Id.IndexOf("custom_prop") >= 0)
                            {
                                if (!string.IsNullOrEmpty(skuHdHeight[i]))
                                {
                                    var cpvs = skuHdHeight[i].Split(';');
                                    foreach (var cpv in cpvs)
                                    {
                                        // A pair is used only when ':' sits after the first
                                        // character and the entry splits into exactly two parts,
                                        // so "sku_x:1" qualifies but ":1" and "a:b:c" do not.
                                        if (cpv.IndexOf(":") > 0)
                                        {
                                            var cpvsp = cpv.Split(':');
                                            if (cpvsp.Length == 2)
                                            {
                                                if (cpvsp[0] == f.Id)
                                                {
                                                    if (f.Type == FieldTypeEnum.SingleCheck)
                                                    {
                                                        complexValue.SetSingleCheckFieldValue(f.Id, new Value(cpvsp[1]));
                                                    }
                                                    else if (f.Type == FieldTypeEnum.Input)
                                                    {
                                                        complexValue.SetInputFieldValue(f.Id, cpvsp[1]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The prefix is removed wherever it appears, so "prop_5" becomes "5"
                            // and matches the pid key stored in dicValue.
                            string fid = f.Id.Replace("prop_", "");
                            if (dicValue.ContainsKey(fid))
                            {
                                if (f.Type == FieldTypeEnum.SingleCheck)
                                {
                                    complexValue.SetSingleCheckFieldValue(f.Id, new Value(dicValue[fid]));
                                }
                                else if (f.Type == FieldTypeEnum.Input)
                                {
                                    complexValue.SetInputFieldValue(f.Id, dicValue[fid]);
                                }
                            }
                        }
                        cvList.Add(complexValue);
                    }
                }
                // When SkuProperties is empty, cvList stays empty and the sku copy is given no
                // entries.
                multiField.SetComplexValues(cvList);
            }

            //std_size_extends_sizeFieldNameFlag
            string std_size_extendsId = "std_size_extends_" + sizeFieldNameFlag;
            string prop_extend = "prop_extend_" + colorPid;
            hasDealFieldIds.Add(std_size_extendsId);
            hasDealFieldIds.Add(prop_extend);

            // These maps come from the property rows loaded earlier. Size aliases are keyed by
            // full "pid:vid", colour aliases by vid, size mappings by the row's Value, and
            // colorAlias maps a custom colour value containing '-' to the row's Name. The first
            // row wins for each key.
            Dictionary<string, string> sizeGroupKey2Value = new Dictionary<string, string>();
            Dictionary<string, string> colorGroupKey2Value = new Dictionary<string, string>();
            Dictionary<string, string> sizeMappingKey2Value = new Dictionary<string, string>();
            Dictionary<string, string> colorAlias = new Dictionary<string, string>();
            if (spPropertys != null)
            {
                foreach (var sp in spPropertys)
                {
                    if (!string.IsNullOrEmpty(sp.Aliasname))
                    {

                        // Aliases are sorted by pid prefix: colour entries are keyed by value id
                        // alone, size entries by the full pid:value. The first alias wins. The
                        // colour branch is taken only when a colour field was found.
                        if (sp.Value.IndexOf(":") > 0)
                        {
                            var valueSp = sp.Value.Split(':');
                            if (!string.IsNullOrEmpty(colorPid) && sp.Value.StartsWith(colorPid))
                            {
                                if (!colorGroupKey2Value.ContainsKey(valueSp[1]))
                                {
                                    colorGroupKey2Value.Add(valueSp[1], sp.Aliasname);
                                }
                            }
                            else if (sp.Value.StartsWith(sizeFieldNameFlag))
                            {
                                if (!sizeGroupKey2Value.ContainsKey(sp.Value))
                                {
                                    sizeGroupKey2Value.Add(sp.Value, sp.Aliasname);
                                }
                            }
                        }
                    }
                    // Size mappings are collected from every row with a SizeMapping, whether or
                    // not it has an alias.
                    if (!string.IsNullOrEmpty(sp.SizeMapping))
                    {
                        if (!sizeMappingKey2Value.ContainsKey(sp.Value))
                        {
                            sizeMappingKey2Value.Add(sp.Value, sp.SizeMapping);
                        }
                    }
                    // Only colour values containing '-', i.e. custom colours, get an entry mapping
                    // the value to the row's Name. With colorPid empty, StartsWith matches every
                    // row.
                    if (sp.Value.StartsWith(colorPid))
                    {
                        if (sp.Value.IndexOf("-") >= 0)
                        {
                            if (!colorAlias.ContainsKey(sp.Value))
                                colorAlias[sp.Value] = sp.Name;
                        }
                    }
                }
            }

            if (addItemId2Field.ContainsKey(std_size_extendsId))
            {
                // std_size_extends gets one entry per distinct size. fieldPid is the sub-field
                // whose Id has the form prop_…_flag, and the in_ input and size_tip fields are
                // optional.
                MultiComplexField std_size_extends = addItemId2Field[std_size_extendsId] as MultiComplexField;
                MultiComplexField multiStd_size_extends = new MultiComplexField()
                {
                    Id=std_size_extends.Id,
                    Name=std_size_extends.Name
                };
                itemaddFields.Add(multiStd_size_extends);
                List<Field> fieldList = std_size_extends.GetFieldList();
                //pid
                Field fieldPid = fieldList.Find((f) => f.Id.StartsWith("prop_") && f.Id.EndsWith("_" + sizeFieldNameFlag));
                //singleCheck
                SingleCheckField singleFieldPid = fieldPid as SingleCheckField;
                //input
                InputField inputFieldPid = fieldList.Find((f) => f.Id.StartsWith("in_")) as InputField;
                //size_tip
                InputField size_tip = fieldList.Find((f) => f.Id == "size_tip") as InputField;
                List<ComplexValue> cvList = new List<ComplexValue>();

                // A single-check pid field uses the standard sizes collected in dicPidAndValue. An
                // input pid field uses the custom sizes in dicPidAndValueDesc.
                if (fieldPid.Type == FieldTypeEnum.SingleCheck)
                {
                    foreach (string key in dicPidAndValue.Keys)
                    {
                        string value = key;
                        // A size gets an entry only if it has an alias or a size mapping. Sizes
                        // with neither are left out of std_size_extends entirely.
                        if (sizeGroupKey2Value.ContainsKey(value) || sizeMappingKey2Value.ContainsKey(value))
                        {
                            var complexValue = new ComplexValue();
                            cvList.Add(complexValue);
                            if (sizeGroupKey2Value.ContainsKey(value))
                            {
                                if (singleFieldPid != null)
                                {
                                    complexValue.SetSingleCheckFieldValue(singleFieldPid.Id, new Value(value));
                                    // A value containing "-1" is taken as custom. Its alias is
                                    // also written into the in_ input field, and size_tip receives
                                    // the alias for every aliased size.
                                    if (value.Contains("-1"))
                                    {
                                        if (inputFieldPid != null)
                                        {
                                            //如果是自定义则写入描述
                                            complexValue.SetInputFieldValue(inputFieldPid.Id, sizeGroupKey2Value[value]);
                                        }
                                    }
                                }
                                if (size_tip != null)
                                {
                                    complexValue.SetInputFieldValue(size_tip.Id, sizeGroupKey2Value[value]);
                                }
                            }
                            else
                            {
                                if (singleFieldPid != null)
                                {
                                    complexValue.SetSingleCheckFieldValue(singleFieldPid.Id, new Value(value));
                                }
                            }

                            if (sizeMappingKey2Value.ContainsKey(value))
                            {
                                // A mapping is a semicolon list of "fieldId:x:value" triples whose
                                // middle part is ignored. For example
                                // "size_mapping_range:a:90-100" fills size_mapping_from with "90"
                                // and size_mapping_to with "100". Triples with another part count
                                // are skipped.
                                var group = sizeMappingKey2Value[value].Split(';');
                                foreach (var g in group)
                                {
                                    var gsp = g;
                                    if (gsp.Split(':').Length == 3)
                                    {
                                        //size_mapping_range
                                        //size_mapping_number_range
                                        string field = gsp.Split(':')[0];
                                        string gValue = gsp.Split(':')[2];
                                        // Range ids are rewritten by replacing "range" with "from"
                                        // and "to" to find the two inner inputs. The nested value
                                        // is attached even if neither input was set.
                                        if (field.Contains("_range"))
                                        {
                                            ComplexField complexField = (ComplexField)fieldList.Find((f) => f.Id == field);
                                            if (complexField != null)
                                            {
                                                List<Field> headFieldList = complexField.GetFieldList();
                                                ComplexValue rangeCV = new ComplexValue();
                                                string field_from = field.Replace("range", "from");
                                                string field_to = field.Replace("range", "to");
                                                InputField field_fromInput = (InputField)headFieldList.Find((f) => f.Id == field_from);
                                                InputField field_toInput = (InputField)headFieldList.Find((f) => f.Id == field_to);

                                                if (field_fromInput != null)
                                                {
                                                    // The range is split only when '-' appears after the
                                                    // first character. A value like "-5" or "90" leaves
                                                    // both ends unset.
                                                    if (gValue.IndexOf("-") > 0)
                                                    {
                                                        rangeCV.SetInputFieldValue(field_fromInput.Id, gValue.Split('-')[0]);
                                                    }
                                                }

                                                if (field_toInput != null)
                                                {
                                                    if (gValue.IndexOf("-") > 0)
                                                    {
                                                        rangeCV.SetInputFieldValue(field_toInput.Id, gValue.Split('-')[1]);
                                                    }
                                                }
                                                complexValue.SetComplexFieldValue(complexField.Id, rangeCV);
                                            }
                                        }
                                        else
                                        {
                                            // A non-range triple writes its third part straight
                                            // into the matching input sub-field. An id that is
                                            // missing from the template is skipped.
                                            InputField input = (InputField)fieldList.Find((f) => f.Id == field);
                                            if (input != null)
                                            {
                                                complexValue.SetInputFieldValue(input.Id, gValue);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (fieldPid.Type == FieldTypeEnum.Input)
                {
                    // Custom sizes are keyed by "pid:vid" text as cut before '$'. The stored
                    // description goes into the pid input, and size_tip uses the size alias with
                    // the same key when one exists.
                    foreach (string key in dicPidAndValueDesc.Keys)
                    {
                        string value = key;
                        var complexValue = new ComplexValue();
                        cvList.Add(complexValue);
                        if (fieldPid != null)
                        {
                            //write desc
                            complexValue.SetInputFieldValue(fieldPid.Id, dicPidAndValueDesc[value]);
                        }
                        if (size_tip != null)
                        {
                            if (sizeGroupKey2Value != null && sizeGroupKey2Value.Count > 0
                                && sizeGroupKey2Value.ContainsKey(value))
                            {
                                complexValue.SetInputFieldValue(size_tip.Id, sizeGroupKey2Value[value]);
                            }
                        }

                        // Same mapping expansion as the single-check branch, keyed by the custom
                        // size's "pid:vid".
                        if (sizeMappingKey2Value.ContainsKey(value))
                        {
                            var group = sizeMappingKey2Value[value].Split(';');
                            foreach (var g in group)
                            {
                                var gsp = g;
                                if (gsp.Split(':').Length == 3)
                                {
                                    //size_mapping_range
                                    //size_mapping_number_range
                                    string field = gsp.Split(':')[0];
                                    string gValue = gsp.Split(':')[2];
                                    if (field.Contains("_range"))
                                    {
                                        ComplexField complexField = (ComplexField)fieldList.Find((f) => f.Id == field);
                                        if (complexField != null)
                                        {
                                            List<Field> headFieldList = complexField.GetFieldList();
                                            ComplexValue rangeCV = new ComplexValue();
                                            string field_from = field.Replace("range", "from");
                                            string field_to = field.Replace("range", "to");
                                            InputField field_fromInput = (InputField)headFieldList.Find((f) => f.Id == field_from);
                                            InputField field_toInput = (InputField)headFieldList.Find((f) => f.Id == field_to);

                                            if (field_fromInput != null)
                                            {
                                                if (gValue.IndexOf("-") > 0)
                                                {
                                                    rangeCV.SetInputFieldValue(field_fromInput.Id, gValue.Split('-')[0]);
                                                }
                                            }

                                            if (field_toInput != null)
                                            {
                                                if (gValue.IndexOf("-") > 0)
                                                {
                                                    rangeCV.SetInputFieldValue(field_toInput.Id, gValue.Split('-')[1]);
                                                }
                                            }
                                            complexValue.SetComplexFieldValue(complexField.Id, rangeCV);
                                        }
                                    }
                                    else
                                    {
                                        InputField input = (InputField)fieldList.Find((f) => f.Id == field);
                                        if (input != null)
                                        {
                                            complexValue.SetInputFieldValue(input.Id, gValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                multiStd_size_extends.SetComplexValues(cvList);
            }

            //prop_extend
            if (addItemId2Field.ContainsKey(prop_extend))
            {
                // Every image key containing ':' is uploaded before the entries are built, whether
                // or not a colour later uses it. A custom colour is keyed by its alias name from
                // colorAlias, and any other value by its vid. Two keys that resolve to the same
                // name or vid make Add throw.
                Dictionary<string, string> dicSpecialColorImg = new Dictionary<string, string>();
                foreach (var value in dicProValueAndUrl.Keys)
                {
                    string v = value;
                    if (v.IndexOf(':') >= 0)
                    {
                        if (colorAlias.ContainsKey(v))
                        {
                            dicSpecialColorImg.Add(colorAlias[v], MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[v], 262144L, spItem.Shopid));
                        }
                        else
                        {
                            dicSpecialColorImg.Add(v.Split(':')[1], MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[v], 262144L, spItem.Shopid));
                        }
                    }
                }
                MultiComplexField propExtendField = addItemId2Field[prop_extend] as MultiComplexField;
                MultiComplexField multiProp_extend = new MultiComplexField()
                {
                    Id=propExtendField.Id,
                    Name=propExtendField.Name
                };
                itemaddFields.Add(multiProp_extend);
                List<Field> fieldList = propExtendField.GetFieldList();
                //singleCheck
                Field fieldBasePid = fieldList.Find((f) => f.Id.StartsWith("prop_") && f.Id.EndsWith("_" + colorPid));
                //alias_name
                InputField inputField_alias_name = fieldList.Find((f) => f.Id == "alias_name") as InputField;
                //image
                InputField prop_image = fieldList.Find((f) => f.Id == "prop_image") as InputField;
                //basecolor
                InputField basecolor = fieldList.Find((p) => p.Id == "basecolor") as InputField;

                List<ComplexValue> cvList = new List<ComplexValue>();
                // Each aliased colour gets one entry keyed by vid. A single-check pid gets the
                // vid, while an input pid gets the alias text instead.
                foreach (string key in colorGroupKey2Value.Keys)
                {
                    string value = key;
                    var complexValue = new ComplexValue();
                    cvList.Add(complexValue);
                    if (fieldBasePid != null)
                    {
                        if (fieldBasePid.Type == FieldTypeEnum.SingleCheck)
                        {
                            complexValue.SetSingleCheckFieldValue(fieldBasePid.Id, new Value(value));
                        }
                        else
                        {
                            complexValue.SetInputFieldValue(fieldBasePid.Id, colorGroupKey2Value[value]);
                        }
                    }
                    if (inputField_alias_name != null)
                    {
                        complexValue.SetInputFieldValue(inputField_alias_name.Id, colorGroupKey2Value[value]);
                    }
                    if (prop_image != null)
                    {
                        // A matched image is removed after use, so the second loop only emits
                        // images whose colour had no alias entry here.
                        if (dicSpecialColorImg.ContainsKey(value))
                        {
                            complexValue.SetInputFieldValue(prop_image.Id, dicSpecialColorImg[value]);
                            dicSpecialColorImg.Remove(value);
                        }
                    }
                    if (basecolor != null)
                    {
                        // Every entry gets the same three fixed values in its basecolor
                        // multi-check field.
                        var VidList = new List<Value>();
                        VidList.Add(new Value("28338"));
                        VidList.Add(new Value("28341"));
                        VidList.Add(new Value("107121"));
                        complexValue.SetMultiCheckFieldValues(basecolor.Id, VidList);
                    }
                }

                // Leftover images each get their own entry. The key, a vid or a custom colour's
                // name, goes into the pid field whichever type that field is.
                foreach (string key in dicSpecialColorImg.Keys)
                {
                    string value = key;
                    var complexValue = new ComplexValue();
                    cvList.Add(complexValue);
                    if (fieldBasePid != null)
                    {
                        if (fieldBasePid.Type == FieldTypeEnum.SingleCheck)
                        {
                            complexValue.SetSingleCheckFieldValue(fieldBasePid.Id, new Value(value));
                        }
                        else
                        {
                            complexValue.SetInputFieldValue(fieldBasePid.Id, value);
                        }
                    }
                    if (prop_image != null)
                    {
                        complexValue.SetInputFieldValue(prop_image.Id, dicSpecialColorImg[value]);
                    }
                    if (basecolor != null)
                    {
                        var VidList = new List<Value>();
                        VidList.Add(new Value("28338"));
                        VidList.Add(new Value("28341"));
                        VidList.Add(new Value("107121"));
                        complexValue.SetMultiCheckFieldValues(basecolor.Id, VidList);
                    }
                }
                multiProp_extend.SetComplexValues(cvList);
            }

            //size_mapping_template_id
            if (addItemId2Field.ContainsKey("size_mapping_template_id"))
            {
                InputField size_mapping_template_id = addItemId2Field["size_mapping_template_id"] as InputField;
                InputField singleTemplateId = new InputField()
                {
                    Id= size_mapping_template_id.Id,
                    Name= size_mapping_template_id.Name
                };
                itemaddFields.Add(singleTemplateId);
                // The template id is copied only when it converts to a positive long. Otherwise
                // the field is still added, with no value.
                if (DataConvert.ToLong(spItem.SizeMappingTemplateId) > 0)
                {
                    singleTemplateId.Value = spItem.SizeMappingTemplateId;
                }
            }
        }
    }
}
