/*
 * Turns an item's stored SKU properties and the comma-separated SKU lists on an ItemUpdateRequest
 * into filled Tmall schema fields for a custom-size item update. DoCustomSizeSku reads each schema
 * field it needs from addItemId2Field, builds a fresh copy with the same Id and Name, sets values
 * on the copy, appends it to itemaddFields and records the id in hasDealFieldIds. The steps run in
 * a fixed order. The size-group choice decides how the size subfield and sizePid are found. The
 * SKU rows gather size keys and values. The size-page and color-extension rows are then built from
 * those keys plus aliases, size mappings and images. Stored properties come from _spPropertyDao by
 * spItem.Id and are read twice, and the size group and aliases depend on them.
 */
using System.Collections.Generic;
using System.Linq;
using RENRAFEN.Aop.Dao;
using Top.Api.Request;
using Top.Api.Response;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using RENRAFEN.Schema.Values;
using Renrafen.CommonUtil;
using RenrafenDataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using RenrafenCommonUtil;
using com.taobao.api;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 天猫修改宝贝服务接口
    /// </summary>
    internal partial class ModifyItemTmallService : TaobaoService, IUploadBaseService, ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 从sku中处理自定义尺码的sku
        /// </summary>
        private void DoCustomSizeSku(IDictionary<string, Field> addItemId2Field, ItemUpdateRequest request,
            List<Field> itemaddFields, List<string> hasDealFieldIds, Dictionary<string, string> dicProValueAndUrl, Sp_item spItem)
        {
            // These ids are marked handled before any of them is looked up. They are recorded even
            // when addItemId2Field lacks them or a later step throws.
            hasDealFieldIds.Add("std_size_group");
            hasDealFieldIds.Add("custom_prop_field_key");
            hasDealFieldIds.Add("sku");
            hasDealFieldIds.Add("size_mapping_template_id");
            // A null or empty list is tolerated here and simply leaves no size group. The list is
            // fetched again before the size-page step.
            var spPropertys = _spPropertyDao.GetList(spItem.Id);
            string sizeGroup = string.Empty;
            if (addItemId2Field.ContainsKey("std_size_group"))
            {
                // The schema entry serves only as a template. A new field with the same Id and
                // Name receives the value and is what goes into itemaddFields, and every section
                // below follows this pattern. If the entry is not a SingleCheckField, the as-cast
                // yields null and reading field.Id throws.
                var field = addItemId2Field["std_size_group"] as SingleCheckField;
                var field2 = new SingleCheckField { Id = field.Id, Name = field.Name };
                itemaddFields.Add(field2);
                //std_size_group
                string sizeGroupValue = string.Empty;
                if (spPropertys != null && spPropertys.Count > 0)
                {
                    // The loop keeps the last non-empty SizeGroup, so when several properties
                    // carry one, the last in list order wins.
                    foreach (var item in spPropertys)
                    {
                        var sp_Property = item;
                        if (!string.IsNullOrEmpty(sp_Property.SizeGroup))
                        {
                            sizeGroupValue = sp_Property.SizeGroup;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sizeGroupValue))
                {
                    // Options are matched by substring on their value, and the first hit in option
                    // order wins. A stored group whose text contains "自定义" still selects its
                    // option but leaves sizeGroup empty, which sends the SKU step down the
                    // custom-size input path.
                    var option = field.GetOptions().Find(o => o.Value.Contains(sizeGroupValue));
                    if (option != null)
                    {
                        field2.SetValue(option.Value);
                        if (!sizeGroupValue.Contains("自定义"))
                        {
                            sizeGroup = option.Value;
                        }
                    }
                    else
                    {
                        // No option contains the stored group, so the first option containing
                        // "自定义" is chosen instead. If there is none, the field is added with no
                        // value.
                        option = field.GetOptions().Find(o => o.Value.Contains("自定义"));
                        if (option != null)
                        {
                            field2.SetValue(option.Value);
                        }
                    }
                }
                else
                {
                    // No size group is stored on any property: same fallback to the first "自定义"
                    // option, and sizeGroup stays empty.
                    var option = field.GetOptions().Find(o => o.Value.Contains("自定义"));
                    if (option != null)
                    {
                        field2.SetValue(option.Value);
                    }
                }
            }
            string customPropKey = string.Empty;
            if (addItemId2Field.ContainsKey("custom_prop_field_key"))
            {
                var field = addItemId2Field["custom_prop_field_key"] as SingleCheckField;
                var field2 = new SingleCheckField { Id = field.Id, Name = field.Name };
                itemaddFields.Add(field2);
                //custom_prop_field_key
                string custom_prop_field_key = "";
                field2.SetValue(custom_prop_field_key);
                customPropKey = custom_prop_field_key;
            }
            string selectSizeFieldId = string.Empty;
            string sizePid = string.Empty;
            string colorPid = string.Empty;
            Dictionary<string, string> dicSkuValue = new Dictionary<string, string>();
            Dictionary<string, string> dicSizeValue = new Dictionary<string, string>();
            if (addItemId2Field.ContainsKey("sku"))
            {
                // Subfields with a special role are found in fieldList and removed from it one by
                // one. Whatever remains when the SKU loop runs is filled generically, from the
                // height list and by pid match.
                var field = addItemId2Field["sku"] as MultiComplexField;
                var field2 = new MultiComplexField { Id = field.Id, Name = field.Name };
                itemaddFields.Add(field2);
                var fieldList = field.GetFieldList();
                string groupValue = string.Empty;
                if (!string.IsNullOrEmpty(sizeGroup))
                {
                    // sizeGroup holds the chosen option's value. With exactly three colon parts,
                    // the first and third are joined by an underscore, e.g. "A:B:C" gives "A_C",
                    // and that text is searched for inside the subfield ids. Any other part count
                    // leaves groupValue empty.
                    string[] temp = sizeGroup.Split(':');
                    if (temp.Length == 3)
                    {
                        groupValue = temp[0] + "_" + temp[2];
                    }
                }
                string sizeFieldId = string.Empty;
                string tempSizeFieldId = string.Empty;
                SingleCheckField temp2 = null;
                InputField temp3 = null;
                // There are two size paths. With a standard group, the size subfield is the first
                // SingleCheckField whose id contains groupValue (temp2). Otherwise it is the first
                // subfield named with "尺码", taken as an InputField (temp3). At most one of temp2
                // and temp3 is set, and the SKU rows and the size page both branch on which one it
                // is. If the first match has another type, the as-cast leaves no size subfield.
                if (!string.IsNullOrEmpty(groupValue))
                {
                    temp2 = fieldList.Find(f => f.Id.Contains(groupValue)) as SingleCheckField;
                    if (temp2 != null)
                    {
                        fieldList.Remove(temp2);
                        sizeFieldId = temp2.Id.Replace("std_size_prop_", "");
                        tempSizeFieldId = temp2.Id;
                    }
                }
                else
                {
                    temp3 = fieldList.Find(f => f.Name.Contains("尺码")) as InputField;
                    if (temp3 != null)
                    {
                        fieldList.Remove(temp3);
                        sizeFieldId = temp3.Id.Replace("std_size_prop_", "");
                        tempSizeFieldId = temp3.Id;
                    }
                }
                // selectSizeFieldId keeps the full subfield id for the size page. sizePid is the
                // text before the first underscore after removing "std_size_prop_", e.g.
                // "std_size_prop_P_G" gives "P". An id with no underscore, or no size subfield at
                // all, leaves sizePid empty, and then no SKU entry is treated as size.
                selectSizeFieldId = tempSizeFieldId;
                var index = sizeFieldId.IndexOf("_");
                if (index > 0)
                {
                    sizePid = sizeFieldId.Substring(0, index);
                }
                // The companion input is the subfield whose id contains "in_" plus the size
                // subfield id. With no size subfield, tempSizeFieldId is empty and the first id
                // containing "in_" is taken. List.Remove with null just returns false.
                var inSizeValue = fieldList.Find(f => f.Id.Contains("in_" + tempSizeFieldId)) as InputField;
                fieldList.Remove(inSizeValue);
                // The color subfield is the first one whose name contains "颜色". Its pid is the id
                // with "prop_" removed for a single check field, or with "in_prop_" removed
                // otherwise. With no such subfield, colorPid stays empty and color matching is
                // skipped in the loop.
                var inColorPId = fieldList.Find(f => f.Name.Contains("颜色"));
                if (inColorPId != null)
                {
                    if (inColorPId.Type == FieldTypeEnum.SingleCheckFieldType)
                    {
                        colorPid = inColorPId.Id.Replace("prop_", "");
                    }
                    else
                    {
                       colorPid = inColorPId.Id.Replace("in_prop_", "");
                    }
                    fieldList.Remove(inColorPId);
                }
                // While customPropKey is empty, inCustomPropId stays "custom_prop_", so the first
                // subfield whose id contains that prefix becomes quantitys. A key of form "K:V"
                // would narrow the id to "custom_prop_K".
                string inCustomPropId = "custom_prop_";
                if (!string.IsNullOrEmpty(customPropKey))
                {
                    string[] temp = customPropKey.Split(':');
                    if (temp.Length == 2)
                    {
                        inCustomPropId = inCustomPropId + temp[0];
                    }

                }


                var quantitys = fieldList.Find(f => f.Id.Contains(inCustomPropId)) as SingleCheckField;
                fieldList.Remove(quantitys);
                // Price, quantity, outer id, barcode and market time are taken out by exact id.
                // They are filled from the request lists by index instead of by the generic
                // subfield loop.
                var sku_price = fieldList.Find(f => f.Id == "sku_price") as InputField;
                fieldList.Remove(sku_price);
                //天猫数量
                var sku_quantity = fieldList.Find(f => f.Id == "sku_quantity") as InputField;
                fieldList.Remove(sku_quantity);
                var sku_outerId = fieldList.Find(f => f.Id == "sku_outerId") as InputField;
                fieldList.Remove(sku_outerId);
                //barcode
                var sku_barCode = fieldList.Find(f => f.Id == "sku_barcode") as InputField;
                fieldList.Remove(sku_barCode);
                var sku_MarketTime = fieldList.Find(f => f.Id == "sku_MarketTime") as InputField;
                if (sku_MarketTime != null)
                {
                    fieldList.Remove(sku_MarketTime);
                }
                var complexValueList = new List<ComplexValue>();
                var proIdAndProValue = new Dictionary<string, string>();
                // Each comma-separated SkuProperties entry is one SKU row. The price, quantity,
                // outer id, barcode and height lists are split without null checks and read at the
                // same index, so each must have at least as many entries as SkuProperties or the
                // indexing throws. With no SkuProperties, the sku field is sent with an empty row
                // list.
                if (!string.IsNullOrEmpty(request.SkuProperties))
                {
                    var props = request.SkuProperties.Split(',');
                    var prices = request.SkuPrices.Split(',');
                    var quantityNumber = request.SkuQuantities.Split(',');
                    var outerIds = request.SkuOuterIds.Split(',');
                    var skuBarcodes = request.SkuBarcode.Split(',');
                    var hdHeights = request.SkuHdHeight.Split(',');
                    for (int propsIndex = 0; propsIndex < props.Length; propsIndex++)
                    {
                        // proIdAndProValue is reused for every SKU and cleared each time. It maps
                        // each pid in this SKU to its value for the generic subfields, and Add
                        // throws if one SKU string repeats a pid.
                        proIdAndProValue.Clear();
                        string sizeValue = string.Empty;
                        string sizeKey = string.Empty;
                        string sizeMappingValue = string.Empty;
                        string colorValue = string.Empty;
                        string aliasName = string.Empty;
                        string geleixi = string.Empty;
                        string propValue = props[propsIndex];
                        // A SKU string is a ';'-separated list of colon-separated property entries
                        // such as "P:V". Size and color entries may carry a "$" suffix.
                        string[] skuStr = propValue.Split(';');
                        foreach (string sku in skuStr)
                        {
                            string[] tempProValue = sku.Split(':');
                            // Entries are matched by substring, not equality. Size is tested
                            // before color and quantity type, and only the first matching branch
                            // runs for an entry.
                            if (!string.IsNullOrEmpty(sizePid) && sku.Contains(sizePid))
                            {
                                //天猫存储开始
                                if (sku.Contains("$"))
                                {
                                    // A "$" entry is a custom size. E.g. "P:V$S:M" splits into
                                    // "P", "V$S" and "M", so sizeMappingValue is "M" and sizeKey
                                    // is "P:V". Without exactly three colon parts, no mapped value
                                    // is kept.
                                    if (tempProValue.Length == 3)
                                    {
                                        sizeMappingValue = tempProValue[2];
                                    }
                                    sizeKey = sku.Split('$')[0];
                                }
                                else
                                {
                                    // A plain size entry keeps "pid:vid" as sizeValue and takes
                                    // the alias of the stored property with that exact value, if
                                    // there is one. An entry with fewer than two colon parts
                                    // throws here.
                                    sizeValue = tempProValue[0] + ":" + tempProValue[1];
                                    var sp_property = _spPropertyDao.GetProperty(spItem.Id, sizeValue);
                                    if (sp_property != null)
                                    {
                                        if (!string.IsNullOrEmpty(sp_property.Aliasname))
                                        {
                                            aliasName = sp_property.Aliasname;
                                        }
                                    }
                                }

                                //天猫存储结束
                            }
                            else if (!string.IsNullOrEmpty(colorPid) && sku.Contains(colorPid))
                            {
                                // With a "$", the color is the second colon part of the text after
                                // the first "$", e.g. "C:V$X:Y" gives "Y". Otherwise it is the
                                // second colon part of the whole entry.
                                if (sku.Contains("$") && sku.Contains(":"))
                                {
                                    string[] dollarParts = sku.Split('$')[1].Split(':');
                                    if (dollarParts.Length >= 2)
                                    {
                                        colorValue = dollarParts[1];
                                    }
                                }
                                else { colorValue = sku.Split(':')[1].ToString(); }

                            }
                            else if (quantitys != null && sku.Contains(quantitys.Name))
                            {
                                // The quantity-type value is the fourth colon part, so a matching
                                // entry needs at least four parts or this throws.
                                geleixi = tempProValue[3];
                            }
                            // Every entry also feeds the generic map. When the second part
                            // contains "-", the third part is the value, e.g. "P:-1:X" maps P to
                            // "X", and the entry is skipped if that third part is absent.
                            // Otherwise the second part is the value, e.g. "P:V" maps P to "V".
                            if (tempProValue.Length >= 2 && tempProValue[1].Contains("-"))
                            {
                                if (tempProValue.Length >= 3)
                                {
                                    proIdAndProValue.Add(tempProValue[0], tempProValue[2]);
                                }
                            }
                            else
                            {
                                if (tempProValue.Length >= 2)
                                {
                                    proIdAndProValue.Add(tempProValue[0], tempProValue[1]);
                                }
                            }

                        }
                        var complexValue = new ComplexValue();
                        // On the standard path, the check value is sizeValue, the alias goes into
                        // the companion input, and each distinct sizeValue is collected for the
                        // size page. On the custom path, the mapped text goes into the size input,
                        // and only the first mapped text per sizeKey is kept for the size page.
                        // Rows without a mapped value get no size.
                        if (temp2 != null)
                        {
                            complexValue.SetSingleCheckFieldValue(temp2.Id, new Value(sizeValue));
                            if (!string.IsNullOrEmpty(aliasName) && inSizeValue != null)
                            {
                                complexValue.SetInputFieldValue(inSizeValue.Id, aliasName);
                            }
                            if (!dicSizeValue.ContainsKey(sizeValue))
                            {
                                dicSizeValue.Add(sizeValue, sizeValue);
                            }
                        }
                        else
                        {
                            if (temp3 != null)
                            {
                                if (!string.IsNullOrEmpty(sizeMappingValue))
                                {
                                    complexValue.SetInputFieldValue(temp3.Id, sizeMappingValue);
                                    if (!dicSkuValue.ContainsKey(sizeKey))
                                    {
                                        dicSkuValue.Add(sizeKey, sizeMappingValue);
                                    }
                                }
                            }

                        }
                        // The color value is set as check or input to match the subfield type. The
                        // quantity-type subfield gets geleixi, which is empty when this SKU had no
                        // such entry.
                        if (inColorPId != null)
                        {
                            if (inColorPId.Type == FieldTypeEnum.SingleCheckFieldType)
                            {
                                complexValue.SetSingleCheckFieldValue(inColorPId.Id, new Value(colorValue));
                            }
                            else
                            {
                                complexValue.SetInputFieldValue(inColorPId.Id, colorValue);
                            }
                        }
                        if (quantitys != null)
                        {
                            complexValue.SetSingleCheckFieldValue(quantitys.Id, new Value(geleixi));
                        }
                        // Request values are taken at this SKU's index through
                        // DataConvert.ToString. The market time, when that subfield exists, is
                        // always today's date as yyyy-MM-dd.
                        if (sku_price != null)
                        {
                            complexValue.SetInputFieldValue(sku_price.Id, DataConvert.ToString(prices[propsIndex]));
                        }
                        if (sku_quantity != null)
                        {
                            complexValue.SetInputFieldValue(sku_quantity.Id, DataConvert.ToString(quantityNumber[propsIndex]));
                        }
                        if (sku_outerId != null)
                        {
                            complexValue.SetInputFieldValue(sku_outerId.Id, DataConvert.ToString(outerIds[propsIndex]));
                        }
                        if (sku_barCode != null)
                        {
                            complexValue.SetInputFieldValue(sku_barCode.Id, DataConvert.ToString(skuBarcodes[propsIndex]));
                        }
                        if (sku_MarketTime != null)
                        {
                            complexValue.SetInputFieldValue(sku_MarketTime.Id, System.DateTime.Now.ToString("yyyy-MM-dd"));
                        }
                        // Any remaining subfield whose id contains "sku_" may be set from this
                        // SKU's height entry, a ';' list of "fieldId:value" pairs matched by exact
                        // id, e.g. "sku_x:170" sets sku_x to "170". Only check and input subfields
                        // are set.
                        foreach (var temp in fieldList)
                        {
                            if (temp.Id.IndexOf("sku_") >= 0)
                            {
                                if (!string.IsNullOrEmpty(hdHeights[propsIndex]))
                                {
                                    string[] didis = hdHeights[propsIndex].Split(';');
                                    foreach (var didi in didis)
                                    {
                                        // IndexOf above zero skips pairs that start with a colon,
                                        // and only pairs with exactly two parts are used.
                                        if (didi.IndexOf(":") > 0)
                                        {
                                            string[] item = didi.Split(':');
                                            if (item.Length == 2)
                                            {
                                                if (item[0] == temp.Id)
                                                {
                                                    if (temp.Type == FieldTypeEnum.SingleCheckFieldType)
                                                    {
                                                        complexValue.SetSingleCheckFieldValue(temp.Id, new Value(item[1]));
                                                    }
                                                    else if (temp.Type == FieldTypeEnum.InputFieldType)
                                                    {
                                                        complexValue.SetInputFieldValue(temp.Id, item[1]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A subfield whose id, with "prop_" removed, is a pid in this SKU gets
                            // that pid's value from the generic map, using the setter that fits
                            // its type.
                            var tempKey = temp.Id.Replace("prop_", "");
                            if (proIdAndProValue.ContainsKey(tempKey))
                            {
                                if (temp.Type == FieldTypeEnum.SingleCheckFieldType)
                                {
                                    complexValue.SetSingleCheckFieldValue(temp.Id, new Value(proIdAndProValue[tempKey]));
                                }
                                else if (temp.Type == FieldTypeEnum.InputFieldType)
                                {
                                    complexValue.SetInputFieldValue(temp.Id, proIdAndProValue[tempKey]);
                                }
                            }
                        }
                        complexValueList.Add(complexValue);
                    }
                }
                // The sku field gets one row per SKU string, in SkuProperties order.
                field2.SetComplexValues(complexValueList);
            }

            //尺码页
            string fieldId = "std_size_extends_" + sizePid;
            // The size-page and color-extension ids are built from the pids found above. An empty
            // pid leaves a bare prefix, which is still marked handled.
            string fieldId2 = "prop_extend_" + colorPid;
            hasDealFieldIds.Add(fieldId);
            hasDealFieldIds.Add(fieldId2);
            Dictionary<string, string> dicPropertyValueName = new Dictionary<string, string>();
            Dictionary<string, string> dicColorValueName = new Dictionary<string, string>();
            Dictionary<string, string> dicPropertyValueSizeMapping = new Dictionary<string, string>();
            Dictionary<string, string> dicColorValue = new Dictionary<string, string>();
            // A fresh property list builds four lookups. Color aliases are keyed by vid, size
            // aliases by full "pid:vid", size mappings by value (first wins), and color names by
            // value, only for values containing "-".
            spPropertys = _spPropertyDao.GetList(spItem.Id);
            if (spPropertys != null)
            {
                foreach (var item in spPropertys)
                {
                    var sp_Property = item;
                    if (!string.IsNullOrEmpty(sp_Property.Aliasname))
                    {
                        if (sp_Property.Value.IndexOf(":") > 0)
                        {
                            var temp = sp_Property.Value.Split(':');
                            // An aliased value must have its colon after the first character. Both
                            // alias maps use Add, so two properties with the same key throw. An
                            // empty sizePid makes StartsWith true, and then every non-color
                            // aliased value lands in dicPropertyValueName.
                            if (!string.IsNullOrEmpty(colorPid) && sp_Property.Value.StartsWith(colorPid))
                            {
                                dicColorValueName.Add(temp[1], sp_Property.Aliasname);
                            }
                            else if (sp_Property.Value.StartsWith(sizePid))
                            {
                                dicPropertyValueName.Add(sp_Property.Value, sp_Property.Aliasname);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(sp_Property.SizeMapping))
                    {
                        if (!dicPropertyValueSizeMapping.ContainsKey(sp_Property.Value))
                        {
                            dicPropertyValueSizeMapping.Add(sp_Property.Value, sp_Property.SizeMapping);
                        }
                    }
                    // This test has no empty-colorPid check. With colorPid empty, StartsWith("")
                    // is true and every value containing "-" is collected.
                    if (sp_Property.Value.StartsWith(colorPid))
                    {
                        if (sp_Property.Value.IndexOf("-") >= 0)
                        {
                            if (!dicColorValue.ContainsKey(sp_Property.Value))
                            {
                                dicColorValue.Add(sp_Property.Value, sp_Property.Name);
                            }
                        }
                    }
                }
            }
            if (addItemId2Field.ContainsKey(fieldId))
            {
                var field = addItemId2Field[fieldId] as MultiComplexField;
                var field2 = new MultiComplexField { Id = field.Id, Name = field.Name };
                itemaddFields.Add(field2);
                var fieldList = field.GetFieldList();
                // The size page reuses selectSizeFieldId for its size subfield. The same id
                // prefixed with "in_" holds the customer's original text, and "size_tip" holds the
                // display name.
                var sizeField = fieldList.Find(f => f.Id == selectSizeFieldId);
                //尺码
                var sizeInputFieldPid = sizeField as SingleCheckField;
                //客户原始值
                var sizeCustomerValue = fieldList.Find(f => f.Id == "in_" + selectSizeFieldId) as InputField;
                //名称
                var sizeNameFieldPid = fieldList.Find(f => f.Id == "size_tip") as InputField;
                var complexValueList = new List<ComplexValue>();
                // Standard path: one row per distinct sizeValue seen in the SKUs that has an
                // alias, a size mapping or both. Sizes with neither get no row.
                if (sizeField != null && sizeField.Type == FieldTypeEnum.SingleCheckFieldType)
                {
                    foreach (var item in dicSizeValue.Keys)
                    {
                        var key = item;
                        if (dicPropertyValueName.ContainsKey(key) || dicPropertyValueSizeMapping.ContainsKey(key))
                        {
                            var complexValue = new ComplexValue();
                            complexValueList.Add(complexValue);
                            if (dicPropertyValueName.ContainsKey(key))
                            {
                                if (sizeInputFieldPid != null)
                                {
                                    complexValue.SetSingleCheckFieldValue(sizeInputFieldPid.Id, new Value(key));
                                    // The alias goes into the original-text input only for keys
                                    // containing "-1". The name input takes the alias in every
                                    // aliased row.
                                    if (key.Contains("-1") && sizeCustomerValue != null)
                                    {
                                        complexValue.SetInputFieldValue(sizeCustomerValue.Id, dicPropertyValueName[key]);
                                    }
                                }
                                if (sizeNameFieldPid != null)
                                {
                                    complexValue.SetInputFieldValue(sizeNameFieldPid.Id, dicPropertyValueName[key]);
                                }
                            }
                            else
                            {
                                if (sizeInputFieldPid != null)
                                {
                                    complexValue.SetSingleCheckFieldValue(sizeInputFieldPid.Id, new Value(key));
                                }
                            }
                            if (dicPropertyValueSizeMapping.ContainsKey(key))
                            {
                                // SizeMapping is a ';' list, and only entries with exactly three
                                // colon parts are used, as field id and value from the first and
                                // third parts. For a "_range" id, the value is split at "-" into
                                // that complex subfield's from and to inputs, whose ids are made
                                // by replacing "range". E.g. "a_range:x:80-90" sets a_from to 80
                                // and a_to to 90. A value without "-" after its first character
                                // still adds the complex value, but with both inputs unset.
                                string[] cell = dicPropertyValueSizeMapping[key].Split(';');
                                foreach (var item1 in cell)
                                {
                                    var sizeValue = item1;
                                    if (sizeValue.Split(':').Length == 3)
                                    {
                                        var result = new
                                        {
                                            field = sizeValue.Split(':')[0],
                                            value = sizeValue.Split(':')[2]
                                        };
                                        if (result.field.Contains("_range"))
                                        {
                                            var inputField = fieldList.Find(f =>
                                                                            f.Id == result.field) as ComplexField;
                                            if (inputField != null)
                                            {
                                                var fieldList2 = inputField.GetFieldList();
                                                var complexValue2 = new ComplexValue();
                                                var fieldFrom = result.field.Replace("range", "from");
                                                var fieldTo = result.field.Replace("range", "to");
                                                var sizemappingFrom = fieldList2.Find(f => f.Id == fieldFrom) as InputField;
                                                var sizemappingTo = fieldList2.Find(f => f.Id == fieldTo) as InputField;
                                                if (sizemappingFrom != null)
                                                {
                                                    if (result.value.IndexOf("-") > 0)
                                                    {
                                                        complexValue2.SetInputFieldValue(sizemappingFrom.Id, result.value.Split('-')[0]);
                                                    }
                                                }
                                                if (sizemappingTo != null)
                                                {
                                                    if (result.value.IndexOf("-") > 0)
                                                    {
                                                        complexValue2.SetInputFieldValue(sizemappingTo.Id, result.value.Split('-')[1]);
                                                    }
                                                }
                                                complexValue.SetComplexFieldValue(inputField.Id, complexValue2);

                                            }
                                        }
                                        else
                                        {
                                            // A non-range id is written directly into the input
                                            // subfield with that exact id. If no such input
                                            // exists, the entry is dropped.
                                            var sizemapping = fieldList.Find(p => p.Id == result.field) as InputField;
                                            if (sizemapping != null)
                                            {
                                                complexValue.SetInputFieldValue(sizemapping.Id, result.value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (sizeField != null && sizeField.Type == FieldTypeEnum.InputFieldType)//输入框
                {
                    // Custom path: one row per sizeKey collected from "$" entries, with the mapped
                    // text as the size input. The name and size mapping are looked up by sizeKey,
                    // so they apply only when a stored property value equals that key.
                    foreach (var item in dicSkuValue.Keys)
                    {
                        var key = item;
                        var complexValue = new ComplexValue();
                        complexValueList.Add(complexValue);
                        if (sizeField != null)
                        {
                            complexValue.SetInputFieldValue(sizeField.Id, dicSkuValue[key]);
                        }
                        if (sizeNameFieldPid != null)
                        {
                            if (dicPropertyValueName != null && dicPropertyValueName.Count > 0)
                            {
                                if (dicPropertyValueName.ContainsKey(key))
                                {
                                    complexValue.SetInputFieldValue(sizeNameFieldPid.Id, dicPropertyValueName[key]);
                                }
                            }
                        }
                        if (dicPropertyValueSizeMapping.ContainsKey(key))
                        {
                            string[] cell = dicPropertyValueSizeMapping[key].Split(';');
                            foreach (var item1 in cell)
                            {
                                var sizeValue = item1;
                                // Same triple parsing as on the standard path: range ids split at
                                // "-" into from and to inputs, and other ids go into the matching
                                // input.
                                if (sizeValue.Split(':').Length == 3)
                                {
                                    var result = new
                                    {
                                        field = sizeValue.Split(':')[0],
                                        value = sizeValue.Split(':')[2]
                                    };
                                    if (result.field.Contains("_range"))
                                    {
                                        var inputField = fieldList.Find(f =>
                                                                        f.Id == result.field) as ComplexField;
                                        if (inputField != null)
                                        {
                                            var fieldList2 = inputField.GetFieldList();
                                            var complexValue2 = new ComplexValue();
                                            var fieldFrom = result.field.Replace("range", "from");
                                            var fieldTo = result.field.Replace("range", "to");
                                            var sizemappingFrom = fieldList2.Find(f => f.Id == fieldFrom) as InputField;
                                            var sizemappingTo = fieldList2.Find(f => f.Id == fieldTo) as InputField;
                                            if (sizemappingFrom != null)
                                            {
                                                if (result.value.IndexOf("-") > 0)
                                                {
                                                    complexValue2.SetInputFieldValue(sizemappingFrom.Id, result.value.Split('-')[0]);
                                                }
                                            }
                                            if (sizemappingTo != null)
                                            {
                                                if (result.value.IndexOf("-") > 0)
                                                {
                                                    complexValue2.SetInputFieldValue(sizemappingTo.Id, result.value.Split('-')[1]);
                                                }
                                            }
                                            complexValue.SetComplexFieldValue(inputField.Id, complexValue2);
                                        }
                                    }
                                    else
                                    {
                                        var sizemapping = fieldList.Find(p => p.Id == result.field) as InputField;
                                        if (sizemapping != null)
                                        {
                                            complexValue.SetInputFieldValue(sizemapping.Id, result.value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // If the size subfield is missing or of another type, the size-page field is still
                // added, with no rows.
                field2.SetComplexValues(complexValueList);
            }
            //颜色扩展
            if (addItemId2Field.ContainsKey(fieldId2))
            {
                // Only keys of dicProValueAndUrl containing ':' are used. Each one's path is
                // joined to the application directory and uploaded through
                // MovePictureToTaobao.Move with the item's shop, and the returned text is stored.
                // It is keyed by the stored color Name when dicColorValue has the value, otherwise
                // by the vid. Two keys yielding the same name or vid make Add throw. Uploads run
                // only when the color-extension field exists.
                var dicImageAndValue = new Dictionary<string, string>();
                foreach (var item in dicProValueAndUrl.Keys)
                {
                    var propValue = item;
                    if (propValue.IndexOf(':') >= 0)
                    {
                        if (dicColorValue.ContainsKey(propValue))
                        {
                            dicImageAndValue.Add(dicColorValue[propValue], Tool.ComModule.Commom.MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[propValue], 262144, spItem.Shopid));
                        }
                        else
                        {
                            dicImageAndValue.Add(propValue.Split(':')[1], Tool.ComModule.Commom.MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[propValue], 262144, spItem.Shopid));
                        }
                    }
                }
                var field = addItemId2Field["prop_extend_" + colorPid] as MultiComplexField;
                var field2 = new MultiComplexField { Id = field.Id, Name = field.Name };
                itemaddFields.Add(field2);
                var fieldList = field.GetFieldList();
                // The selector subfield has the same id as the outer field. "alias_name",
                // "prop_image" and "basecolor" hold the alias, image and base colors.
                var inputFieldPid = fieldList.Find(f => f.Id == "prop_extend_" + colorPid);
                var sizeNameFieldPid = fieldList.Find(f => f.Id == "alias_name") as InputField;
                var url = fieldList.Find(f => f.Id == "prop_image") as InputField;
                var paix = fieldList.Find(p => p.Id == "basecolor") as InputField;
                var complexValueList = new List<ComplexValue>();
                // One row per aliased color vid. The selector gets the vid as a check value, or
                // the alias as input text.
                foreach (var item in dicColorValueName.Keys)
                {
                    var propValue = item;
                    var complexValue = new ComplexValue();
                    complexValueList.Add(complexValue);
                    if (inputFieldPid != null)
                    {
                        if (inputFieldPid.Type == FieldTypeEnum.SingleCheckFieldType)
                        {
                            complexValue.SetSingleCheckFieldValue(inputFieldPid.Id, new Value(propValue));
                        }
                        else
                        {
                            complexValue.SetInputFieldValue(inputFieldPid.Id, dicColorValueName[propValue]);
                        }
                    }
                    if (sizeNameFieldPid != null)
                    {
                        complexValue.SetInputFieldValue(sizeNameFieldPid.Id, dicColorValueName[propValue]);
                    }
                    if (url != null)
                    {
                        // An image keyed by the same vid is attached and then removed, so only
                        // unmatched images are left for the loop below.
                        if (dicImageAndValue.ContainsKey(propValue))
                        {
                            complexValue.SetInputFieldValue(url.Id, dicImageAndValue[propValue]);
                            dicImageAndValue.Remove(propValue);
                        }
                    }
                    // basecolor gets the same three fixed values in every row where the subfield
                    // exists.
                    if (paix != null)
                    {
                        var mulitList = new List<Value>();
                        mulitList.Add(new Value("28338"));
                        mulitList.Add(new Value("28341"));
                        mulitList.Add(new Value("107121"));
                        complexValue.SetMultiCheckFieldValues(paix.Id, mulitList);
                    }
                }
                // Each leftover image gets a row of its own, keyed by its name or vid, with no
                // alias.
                foreach (var item in dicImageAndValue.Keys)
                {
                    var propValue = item;
                    var complexValue = new ComplexValue();
                    complexValueList.Add(complexValue);
                    if (inputFieldPid != null)
                    {
                        if (inputFieldPid.Type == FieldTypeEnum.SingleCheckFieldType)
                        {
                            complexValue.SetSingleCheckFieldValue(inputFieldPid.Id, new Value(propValue));
                        }
                        else
                        {
                            complexValue.SetInputFieldValue(inputFieldPid.Id, propValue);
                        }
                    }
                    if (url != null)
                    {
                        complexValue.SetInputFieldValue(url.Id, dicImageAndValue[propValue]);
                    }
                    if (paix != null)
                    {
                        var mulitList = new List<Value>();
                        mulitList.Add(new Value("28338"));
                        mulitList.Add(new Value("28341"));
                        mulitList.Add(new Value("107121"));
                        complexValue.SetMultiCheckFieldValues(paix.Id, mulitList);
                    }
                }
                field2.SetComplexValues(complexValueList);
            }
            // The template input is always added. Its Value is set only when DataConvert.ToLong
            // turns spItem.SizeMappingTemplateId into a number above zero, and is otherwise left
            // unset.
            if (addItemId2Field.ContainsKey("size_mapping_template_id"))
            {
                var temp = addItemId2Field["size_mapping_template_id"] as InputField;
                var result = new InputField
                {
                    Id = temp.Id,
                    Name = temp.Name
                };
                itemaddFields.Add(result);
                if (DataConvert.ToLong(spItem.SizeMappingTemplateId) > 0)
                {
                    result.Value = spItem.SizeMappingTemplateId;
                }
            }
        }
    }
}
