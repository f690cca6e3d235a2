/*
 * Fills Tmall item-update schema values for the SKU table and for the size and colour alias fields
 * of one item. The SKU section reads the comma-separated SKU strings on the request and builds one
 * complex value per SKU. It also finds the size and colour property ids. The alias section needs
 * those ids to split the item's stored property rows into size aliases, colour aliases and colour
 * image names. It then uploads the colour images and builds the extend fields from them. Each
 * filled field is a new MultiComplexField appended to itemaddFields, and every id handled here is
 * appended to hasDealFieldIds.
 */
#region Namespace

using RENRAFEN.Schema;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Values;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Top.Api.Request;
using System;
using System.Collections.Generic;

#endregion

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>商品修改 - 天猫
    /// </summary>
    internal partial class ModifyItemTmallService : TaobaoService, IUploadBaseService
    {
        /// <summary>处理规格尺寸SKU
        /// </summary>
        void DoStandSizeSku(IDictionary<string, Field> addItemId2Field, ItemUpdateRequest request, List<Field> itemaddFields, List<string> hasDealFieldIds
            , Dictionary<string, string> dicProValueAndUrl, Sp_item spItem)
        {
            // These ids are set only inside the SKU section but are read again in the alias
            // section. If no size or colour field is found they stay empty, and the extend ids
            // below become plain "prop_extend_".
            string selectSizePid = string.Empty;
            string selectSizeValue = string.Empty;
            string colorPid = string.Empty;
            MultiComplexField addField;

            #region SKU

            // "sku" is marked as handled even when the schema has no such field.
            hasDealFieldIds.Add("sku");

            if (addItemId2Field.ContainsKey("sku"))
            {
                addField = addItemId2Field["sku"] as MultiComplexField;
                // The output field copies only Id and Name from the schema field. All values are
                // built onto this copy, which is what goes into itemaddFields.
                MultiComplexField newAddField = new MultiComplexField() { Id = addField.Id, Name = addField.Name };
                itemaddFields.Add(newAddField);

                // The removals below act on this list, so the loop over fields further down sees
                // only the sub-fields not handled by name or id here.
                List<Field> fields = addField.GetFieldList();

                //找尺码字段，颜色字段
                SingleCheckField sizeSCField = fields.Find(f => f.Name.Contains("尺码")) as SingleCheckField;
                if (sizeSCField != null)
                {
                    // The bare property id, with the "prop_" prefix stripped, is matched as a
                    // substring against each "pid:vid" pair of the SKU strings.
                    selectSizePid = sizeSCField.Id.Replace("prop_", "");
                    selectSizeValue = sizeSCField.Id;
                    fields.Remove(sizeSCField);
                }

                // The colour field may be a single-check field or an input field. Its type decides
                // both how its id prefix is stripped here and which setter is used below.
                Field colorField = fields.Find(f => f.Name.Contains("颜色"));
                if (colorField != null)
                {
                    if (colorField.Type == FieldTypeEnum.SingleCheckField)
                    {
                        colorPid = colorField.Id.Replace("prop_", "");
                    }
                    else
                    {
                        // Input-type colour ids carry the "in_prop_" prefix, so that whole prefix
                        // is removed to get the bare property id.
                        colorPid = colorField.Id.Replace("in_prop_", "");//输入型属性
                    }

                    fields.Remove(colorField);
                }

                // The fixed SKU columns are taken out of the list even when absent, because
                // List.Remove(null) just returns false. Each one is then filled from its own
                // parallel request array.
                InputField priceField = fields.Find(f => f.Id == "sku_price") as InputField;
                fields.Remove(priceField);
                InputField quantityField = fields.Find(f => f.Id == "sku_quantity") as InputField;
                fields.Remove(quantityField);
                InputField outerIdField = fields.Find(f => f.Id == "sku_outerId") as InputField;
                fields.Remove(outerIdField);
                InputField barcodeField = fields.Find(f => f.Id == "sku_barcode") as InputField;
                fields.Remove(barcodeField);
                InputField marketTime = fields.Find(f => f.Id == "sku_MarketTime") as InputField;
                if (marketTime != null)
                {
                    fields.Remove(marketTime);
                }

                List<ComplexValue> complexValues = new List<ComplexValue>();
                Dictionary<string, string> itemValuedic = new Dictionary<string, string>();

                // With no SKU properties the loop is skipped, and the SKU field is still added
                // with an empty value list.
                if (!string.IsNullOrEmpty(request.SkuProperties))
                {
                    // All six request strings are parallel comma lists: entry i of each one
                    // belongs to the SKU at position i of SkuProperties.
                    string[] skuPropertieStrArr = request.SkuProperties.Split(',');
                    string[] skuPriceStrArr = request.SkuPrices.Split(',');
                    string[] skuNumberStrArr = request.SkuQuantities.Split(',');
                    string[] skuOuterIdStrArr = request.SkuOuterIds.Split(',');
                    string[] SkuBarcodeTrArr = request.SkuBarcode.Split(',');
                    string[] skuHdHeightStrArr = request.SkuHdHeight.Split(',');
                    for (int i = 0; i < skuPropertieStrArr.Length; i++)
                    {
                        // The dictionary is reused across SKUs, so it is cleared before it
                        // collects the "pid -> value" pairs of the current SKU.
                        itemValuedic.Clear();
                        string selectSizePid2 = string.Empty;
                        string inputCol = string.Empty;

                        string[] itemValuesStrArr = skuPropertieStrArr[i].Split(';');//2:28399:藏青$脏粉:134876:上装身长-耳侧-65/67-165;3:122216:白色$37;
                        foreach (string valueItem in itemValuesStrArr)
                        {
                            string keyValueStr = valueItem;
                            string[] itemkeyValueArr = keyValueStr.Split(':');

                            // The size pair supplies the vid only when it has no "$", so
                            // custom-named size entries leave selectSizePid2 empty. The match is
                            // by substring, not by exact pid.
                            if (!string.IsNullOrEmpty(selectSizePid) && keyValueStr.Contains(selectSizePid))
                            {
                                if (!keyValueStr.Contains("$"))
                                {
                                    if (itemkeyValueArr.Length >= 2)
                                    {
                                        selectSizePid2 = itemkeyValueArr[1];
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(colorPid) && keyValueStr.Contains(colorPid))
                            {
                                // A custom colour has the form "pid:vid$pid2:text". For example
                                // "100:-1$200:red" splits on "$" into "200:red", then on ":" into
                                // ["200","red"], which gives inputCol "red".
                                if (keyValueStr.Contains("$") && keyValueStr.Contains(":"))
                                {
                                    string[] dollarParts = keyValueStr.Split('$')[1].Split(':');
                                    if (dollarParts.Length >= 2)
                                    {
                                        inputCol = dollarParts[1];
                                    }
                                }
                                else
                                {
                                    if (itemkeyValueArr.Length >= 2)
                                    {
                                        inputCol = itemkeyValueArr[1];
                                    }
                                }
                            }

                            // A value segment that contains "-" is taken as custom, so the text in
                            // the third segment is stored. For "100:-1$200:red" the segments are
                            // ["100","-1$200","red"], giving itemValuedic["100"] = "red".
                            // Dictionary.Add throws if the same pid appears twice in one SKU
                            // string.
                            if (itemkeyValueArr.Length >= 2 && itemkeyValueArr[1].Contains("-"))
                            {
                                if (itemkeyValueArr.Length >= 3)
                                {
                                    itemValuedic.Add(itemkeyValueArr[0], itemkeyValueArr[2]);
                                }
                            }
                            else
                            {
                                if (itemkeyValueArr.Length >= 2)
                                {
                                    itemValuedic.Add(itemkeyValueArr[0], itemkeyValueArr[1]);
                                }
                            }
                        }

                        ComplexValue cpValue = new ComplexValue();


                        if (sizeSCField != null)
                        {
                            // The size vid is set even when empty, for SKUs where no size pair
                            // matched.
                            cpValue.SetSingleCheckFieldValue(sizeSCField.Id, new Value(selectSizePid2));
                        }

                        if (colorField != null)
                        {
                            if (colorField.Type == FieldTypeEnum.SingleCheckField)
                            {
                                // A single-check colour gets the vid or custom text as its option
                                // value. An input-type colour gets the same text as free input.
                                cpValue.SetSingleCheckFieldValue(colorField.Id, new Value(inputCol));
                            }
                            else
                            {
                                cpValue.SetInputFieldValue(colorField.Id, inputCol);
                            }
                        }

                        if (priceField != null)
                        {
                            // The price, quantity, outer id and barcode of SKU i are copied as
                            // strings, with no parsing or checks.
                            cpValue.SetInputFieldValue(priceField.Id, skuPriceStrArr[i].ToString());
                        }

                        if (quantityField != null)
                        {
                            cpValue.SetInputFieldValue(quantityField.Id, skuNumberStrArr[i].ToString());
                        }

                        if (outerIdField != null)
                        {
                            cpValue.SetInputFieldValue(outerIdField.Id, skuOuterIdStrArr[i].ToString());
                        }

                        if (barcodeField != null)
                        {
                            cpValue.SetInputFieldValue(barcodeField.Id, SkuBarcodeTrArr[i].ToString());
                        }

                        if (marketTime != null)
                        {
                            // The market time is not taken from the request. It is always set to
                            // the current local date in yyyy-MM-dd form.
                            cpValue.SetInputFieldValue(marketTime.Id, DateTime.Now.ToString("yyyy-MM-dd"));
                        }

                        // Each remaining sub-field can be filled from two sources: SkuHdHeight
                        // pairs for ids containing "sku_", and the property pairs of this SKU by
                        // bare id.
                        foreach (Field item in fields)
                        {
                            // SkuHdHeight entry i is a ";" list of "fieldId:value" pairs. A pair
                            // is used only when its colon is not at position 0, it splits into
                            // exactly two parts and its first part equals this field's id.
                            if (item.Id.IndexOf("sku_") >= 0)
                            {
                                if (!string.IsNullOrEmpty(skuHdHeightStrArr[i]))
                                {
                                    string[] skuValueStrArr = skuHdHeightStrArr[i].Split(';');
                                    foreach (var skuValueItem in skuValueStrArr)
                                    {
                                        if (skuValueItem.IndexOf(":") > 0)
                                        {
                                            string[] skuValueArr = skuValueItem.Split(':');
                                            if (skuValueArr.Length == 2)
                                            {
                                                if (skuValueArr[0] == item.Id)
                                                {
                                                    if (item.Type == FieldTypeEnum.SingleCheckField)
                                                    {
                                                        cpValue.SetSingleCheckFieldValue(item.Id, new RENRAFEN.Schema.Values.Value(skuValueArr[1]));
                                                    }
                                                    else if (item.Type == FieldTypeEnum.InputField)
                                                    {
                                                        cpValue.SetInputFieldValue(item.Id, skuValueArr[1]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The id is looked up with "prop_" removed, to match the bare pids
                            // used as keys in itemValuedic. Field types other than single-check
                            // and input are skipped.
                            string proId = item.Id.Replace("prop_", "");
                            if (itemValuedic.ContainsKey(proId))
                            {
                                if (item.Type == FieldTypeEnum.SingleCheckField)
                                {
                                    cpValue.SetSingleCheckFieldValue(item.Id, new RENRAFEN.Schema.Values.Value(itemValuedic[proId]));
                                }
                                else if (item.Type == FieldTypeEnum.InputField)
                                {
                                    cpValue.SetInputFieldValue(item.Id, itemValuedic[proId]);
                                }
                            }
                        }

                        complexValues.Add(cpValue);
                    }
                }

                newAddField.SetComplexValues(complexValues);
            }

            #endregion

            #region 商品别名 - 颜色/尺寸

            // Both extend ids are marked handled whether or not the schema holds them.
            string sizeExtendPPid = "prop_extend_" + selectSizePid;
            string colorExtendPPid = "prop_extend_" + colorPid;
            hasDealFieldIds.Add(sizeExtendPPid);
            hasDealFieldIds.Add(colorExtendPPid);

            Dictionary<string, string> sizeValuedic = new Dictionary<string, string>();//尺码:商品别名
            Dictionary<string, string> colorValuedic = new Dictionary<string, string>();//颜色:商品别名

            Dictionary<string, string> colorUrlDic = new Dictionary<string, string>();//颜色值(子孙级):图片url

            // The stored property rows of the item give the alias names and the image names. Only
            // rows with an alias and a colon after position 0 in Value feed the alias maps.
            IList<Sp_property> itemProperties = _spPropertyDao.GetList(spItem.Id);
            if (itemProperties != null)
            {
                foreach (var pitem in itemProperties)
                {
                    if (!string.IsNullOrEmpty(pitem.Aliasname))
                    {
                        if (pitem.Value.IndexOf(":") > 0)
                        {
                            // StartsWith with an empty colorPid is always true, so the colour
                            // branch is taken only when a colour field was found.
                            if (!string.IsNullOrEmpty(colorPid) && pitem.Value.StartsWith(colorPid))
                            {
                                // The key is the second ":" segment of Value. When several rows
                                // share that segment, the first alias is kept.
                                if (!colorValuedic.ContainsKey(pitem.Value.Split(':')[1]))
                                {
                                    colorValuedic.Add(pitem.Value.Split(':')[1], pitem.Aliasname);
                                }
                            }
                            else if (pitem.Value.StartsWith(selectSizePid))
                            {
                                if (!sizeValuedic.ContainsKey(pitem.Value.Split(':')[1]))
                                {
                                    sizeValuedic.Add(pitem.Value.Split(':')[1], pitem.Aliasname);
                                }
                            }
                        }
                    }

                    //把图片的url按规则装进去
                    if (pitem.Value.StartsWith(colorPid))
                    {
                        if (pitem.Value.IndexOf("-") >= 0)
                        {
                            if (!colorUrlDic.ContainsKey(pitem.Value))
                            {
                                colorUrlDic.Add(pitem.Value, pitem.Name);
                            }
                        }
                    }
                }
            }

            // One complex value is built per distinct size value that has an alias. It holds the
            // size option and its alias.
            if (addItemId2Field.ContainsKey(sizeExtendPPid))
            {
                addField = addItemId2Field[sizeExtendPPid] as MultiComplexField;
                MultiComplexField newaddField = new MultiComplexField() { Id = addField.Id, Name = addField.Name };
                itemaddFields.Add(newaddField);

                List<Field> fields = addField.GetFieldList();

                // The size sub-field is matched by any of several name substrings. If the match is
                // not a single-check field, the cast gives null and no size value is set.
                SingleCheckField sCField = fields.Find(
                    p => p.Name.Contains("尺寸") || p.Name.Contains("尺码") || p.Name.Contains("尺码类_尺码") || p.Name.Contains("鞋码")
                    || p.Name.Contains("尺寸大小_尺码")) as SingleCheckField;

                InputField aliasField = fields.Find(p => p.Id == "alias_name") as InputField;

                List<ComplexValue> complexValues = new List<ComplexValue>();
                foreach (var aliaKey in sizeValuedic.Keys)
                {
                    string aliaValue = aliaKey;
                    ComplexValue cpplValue = new ComplexValue();
                    complexValues.Add(cpplValue);

                    if (sCField != null)
                    {
                        cpplValue.SetSingleCheckFieldValue(sCField.Id, new Value(aliaValue));
                    }

                    if (aliasField != null)
                    {
                        cpplValue.SetInputFieldValue(aliasField.Id, sizeValuedic[aliaValue]);
                    }
                }

                newaddField.SetComplexValues(complexValues);
            }

            if (addItemId2Field.ContainsKey(colorExtendPPid))
            {
                // The uploaded image result is keyed by colour value. This key must match the
                // colorValuedic keys for a colour alias and its picture to share one row.
                Dictionary<string, string> uploadImage = new Dictionary<string, string>();
                //每个url上传并保存图片
                foreach (var valueItem in dicProValueAndUrl.Keys)
                {
                    string valueIdKey = valueItem;

                    // Keys without ":" are skipped, because the fallback key below is the text
                    // after the first colon.
                    if (valueIdKey.IndexOf(':') < 0) continue;

                    // A stored custom colour row supplies its Name as the key. Any other key uses
                    // its second ":" segment, so "pid:vid" becomes "vid". A repeated key makes
                    // Dictionary.Add throw.
                    if (colorUrlDic.ContainsKey(valueIdKey))
                    {
                        // The image path is the application directory plus the stored relative
                        // path. Whatever MovePictureToTaobao.Move returns is used as the picture
                        // value.
                        uploadImage.Add(colorUrlDic[valueIdKey], Renrafen.Tool.ComModule.Commom.MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[valueIdKey], 262144, spItem.Shopid));
                    }
                    else
                    {
                        uploadImage.Add(valueItem.Split(':')[1], Renrafen.Tool.ComModule.Commom.MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[valueItem], 262144, spItem.Shopid));
                    }
                }


                // This looks up the same key as colorExtendPPid.
                addField = addItemId2Field["prop_extend_" + colorPid] as MultiComplexField;
                MultiComplexField newAddField = new MultiComplexField() { Id = addField.Id, Name = addField.Name };
                itemaddFields.Add(newAddField);

                List<Field> fields = addField.GetFieldList();

                Field colorField = fields.Find(f => f.Name.Contains("颜色"));

                InputField aliasField = fields.Find(f => f.Id == "alias_name") as InputField;

                //图片
                InputField pictureField = fields.Find(f => f.Id == "prop_image") as InputField;


                InputField basecolor = fields.Find(p => p.Id == "basecolor") as InputField;

                List<ComplexValue> complexValues = new List<ComplexValue>();
                // Rows are built first for colours that have an alias. Each one takes its picture
                // when an upload matches it.
                foreach (var colorKey in colorValuedic.Keys)
                {
                    string colorValue = colorKey;
                    ComplexValue cpvalue = new ComplexValue();
                    complexValues.Add(cpvalue);

                    if (colorField != null)
                    {
                        if (colorField.Type == FieldTypeEnum.SingleCheckField)
                        {
                            cpvalue.SetSingleCheckFieldValue(colorField.Id, new Value(colorValue));
                        }
                        else
                        {
                            // For an input-type colour field, the alias text is written rather
                            // than the vid.
                            cpvalue.SetInputFieldValue(colorField.Id, colorValuedic[colorValue]);
                        }
                    }

                    if (aliasField != null)
                    {
                        cpvalue.SetInputFieldValue(aliasField.Id, colorValuedic[colorValue]);
                    }

                    if (pictureField != null)
                    {
                        if (uploadImage.ContainsKey(colorValue))
                        {
                            cpvalue.SetInputFieldValue(pictureField.Id, uploadImage[colorValue]);
                            // The matched image is removed, so that the next loop adds rows only
                            // for images whose colour has no alias.
                            uploadImage.Remove(colorValue);
                        }
                    }

                    if (basecolor != null)
                    {
                        // Every row gets the same three fixed basecolor option values, whatever
                        // its colour.
                        List<Value> list = new List<Value>();
                        list.Add(new Value("28338"));
                        list.Add(new Value("28341"));
                        list.Add(new Value("107121"));
                        cpvalue.SetMultiCheckFieldValues(basecolor.Id, list);
                    }
                }

                // Images left unmatched still get their own row with a colour value and picture
                // but no alias. For example, uploads keyed "A" and "B" with only "A" aliased
                // produce one aliased row for "A" and one alias-less row for "B".
                foreach (var image in uploadImage.Keys)
                {
                    string valueImg = image;
                    ComplexValue cpvalue = new ComplexValue();
                    complexValues.Add(cpvalue);
                    if (colorField != null)
                    {
                        if (colorField.Type == FieldTypeEnum.SingleCheckField)
                        {
                            cpvalue.SetSingleCheckFieldValue(colorField.Id, new Value(valueImg));
                        }
                        else
                        {
                            cpvalue.SetInputFieldValue(colorField.Id, valueImg);
                        }
                    }

                    if (pictureField != null)
                    {
                        cpvalue.SetInputFieldValue(pictureField.Id, uploadImage[valueImg]);
                    }

                    if (basecolor != null)
                    {
                        List<Value> list = new List<Value>();
                        list.Add(new Value("28338"));
                        list.Add(new Value("28341"));
                        list.Add(new Value("107121"));
                        cpvalue.SetMultiCheckFieldValues(basecolor.Id, list);
                    }
                }

                // The value list holds the aliased colour rows first, then the alias-less image
                // rows, in dictionary enumeration order.
                newAddField.SetComplexValues(complexValues);
            }

            #endregion
        }
    }
}
