/*
 * Turns the "sku" multi-complex field and the two "prop_extend_" fields of a product-add schema
 * into value-only copies that are appended to itemaddFields. Step one finds the size field and the
 * colour field in the "sku" schema, which gives propId and colorPid. It then parses the
 * comma-separated SKU strings of the ItemAddRequest into one ComplexValue per SKU. Step two
 * depends on those two ids: it builds the "prop_extend_" keys from them and reads the stored
 * Sp_property rows for spItem to get size and colour alias names. The colour rows also get
 * pictures that are moved through MovePictureToTaobao. Every field id handled here is added to
 * hasDealFieldIds.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

using RENRAFEN.Core;
using RENRAFEN.Schema;
using RENRAFEN.Schema.Values;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Utils;
using RENRAFEN.Schema.Serializer;

using Top.Api;
using Top.Api.Request;
using Top.Api.Response;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Upload.Dao;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Controls;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.Dao;


namespace Renrafen.Tool.ComModule.Upload.Service
{
    partial class NewItemTmallService:TaobaoService,IUploadBaseService
    {
        /// <summary>
        /// 处理上传df文件，主要是标准尺寸的sku属性上传处理
        /// </summary>
        private void DoStandSizeSku(IDictionary<string, Field> addItemId2Field,
           ItemAddRequest request,
           List<Field> itemaddFields,
           List<string> hasDealFieldIds,
           Dictionary<string, string> dicProValueAndUrl,
           Sp_item spItem)
        {
            //处理标准尺寸商品
            //1、选中要上传的标准尺寸字段
            string propId = string.Empty;
            // Holds the schema id of whichever size field is picked. propId is the numeric part of
            // that id and is matched later against the SKU property strings.
            string selectSizeFieldId = string.Empty;//标准尺寸参考身高

            //初始化颜色pid
            string colorPid = string.Empty;

            // The "sku" id is recorded as handled even when the schema has no "sku" field.
            hasDealFieldIds.Add("sku");

            //1.sku   
            if (addItemId2Field.ContainsKey("sku"))
            {
                // The "as" cast gives null when the "sku" entry is not a MultiComplexField, and
                // the next statement then throws on multiComplexField.Id.
                MultiComplexField multiComplexField = addItemId2Field["sku"] as MultiComplexField;
                // The output copy carries only Id and Name from the schema field. Its sub-values
                // are filled in at the end of this block through SetComplexValues.
                MultiComplexField multiComplexField1 = new MultiComplexField { 
                    Id = multiComplexField.Id,
                    Name = multiComplexField.Name
                };
                itemaddFields.Add(multiComplexField1);
                List<Field> subs1 = multiComplexField.GetFieldList();
                //1.1 尺寸或尺码,尺寸
                SingleCheckField singleCheckProperySizeField;
                InputField sizeRecommonHeight = null;

                // Find returns the first sub-field whose name contains the text. If that field is
                // not a SingleCheckField, the cast gives null and the next name is tried, so an
                // input field named "尺码" falls through to the input-field search below.
                singleCheckProperySizeField = subs1.Find((Field f) =>
                {
                    return f.Name.Contains("尺码");
                }) as SingleCheckField;

                if (singleCheckProperySizeField == null)
                {
                    singleCheckProperySizeField = subs1.Find((Field f) =>
                    {
                        return f.Name.Contains("尺寸");
                    }) as SingleCheckField;
                }

                // A single-check id such as "prop_123" gives propId "123". Removing the field from
                // subs1 keeps it out of the generic per-SKU loop further down.
                if (singleCheckProperySizeField != null)
                {
                    propId = singleCheckProperySizeField.Id.Replace("prop_", "");
                    selectSizeFieldId = singleCheckProperySizeField.Id;
                    subs1.Remove(singleCheckProperySizeField);
                }
                else
                {
                    //下拉
                    singleCheckProperySizeField = subs1.Find((Field f) =>
                    {
                        return f.Name.Contains("参考身高");
                    }) as SingleCheckField;

                    if (singleCheckProperySizeField != null)
                    {
                        propId = singleCheckProperySizeField.Id.Replace("prop_", "");
                        selectSizeFieldId = singleCheckProperySizeField.Id;
                        subs1.Remove(singleCheckProperySizeField);
                    }
                }

                // The input-field search runs only when no single-check size field exists. It
                // tries the same three names in the same order as the single-check search.
                if (singleCheckProperySizeField == null)
                {
                    //自定义
                    sizeRecommonHeight = subs1.Find((Field f) =>
                    {
                        return f.Name.Contains("尺码");
                    }) as InputField;
                    if (sizeRecommonHeight == null)
                    {
                        sizeRecommonHeight = subs1.Find((Field f) =>
                        {
                            return f.Name.Contains("尺寸");
                        }) as InputField;

                        if (sizeRecommonHeight == null)
                        {
                            sizeRecommonHeight = subs1.Find((Field f) =>
                            {
                                return f.Name.Contains("参考身高");
                            }) as InputField;
                        }
                    }
                }

                if (sizeRecommonHeight != null)
                {
                    // For input fields, propId is the text after the last underscore, so
                    // "in_prop_123" gives "123".
                    propId = sizeRecommonHeight.Id.Substring(sizeRecommonHeight.Id.LastIndexOf("_") + 1);
                    selectSizeFieldId = sizeRecommonHeight.Id;
                    subs1.Remove(sizeRecommonHeight);
                }

                //1.2 颜色
                var colorField1 = subs1.Find((Field f) =>
                {
                    return f.Name.Contains("颜色");
                });

                if (colorField1 != null)
                {
                    // A single-check id "prop_456" gives colorPid "456". Any other type is
                    // stripped of "in_prop_", so "in_prop_456" also gives "456".
                    if (colorField1.Type == FieldTypeEnum.SingleCheck)
                    {
                        colorPid = colorField1.Id.Replace("prop_", "");
                    }
                    else
                    {
                        colorPid = colorField1.Id.Replace("in_prop_", "");
                    }

                    subs1.Remove(colorField1);
                }
                 // The fixed price, quantity, outer-id and barcode sub-fields are taken out of
                 // subs1. Their ids contain "sku_", so leaving them in would let the generic loop
                 // below match them against the SkuHdHeight entries. Remove with a null argument
                 // just returns false when a field is absent.
                 InputField sizePrice = subs1.Find((Field f) =>
                    {
                        return f.Id == "sku_price";
                    }) as InputField;
                subs1.Remove(sizePrice);
                InputField sizeQuantity = subs1.Find((Field f) =>
                    {
                        return f.Id == "sku_quantity";
                    }) as InputField;
                subs1.Remove(sizeQuantity);
                InputField sizeOuterId = subs1.Find((Field f) =>
                    {
                        return f.Id == "sku_outerId";
                    }) as InputField;
                subs1.Remove(sizeOuterId);
                InputField skubarcode = subs1.Find((Field f) =>
                    {
                        return f.Id == "sku_barcode";
                    }) as InputField;
                subs1.Remove(skubarcode);

                // The market-time field is removed the same way. Each SKU row fills it with the
                // current date.
                InputField skuMarketTime = subs1.Find((Field f) =>
                    {
                        return f.Id == "sku_MarketTime";
                    }) as InputField;
                if (skuMarketTime != null)
                {
                    subs1.Remove(skuMarketTime);
                }
                //子项

                var complexValues = new List<ComplexValue>();

                // Maps each property id of the current SKU to its value. The map is cleared at the
                // start of every SKU and read by the generic sub-field loop.
                Dictionary<string, string> dicProvalue = new Dictionary<string, string>();

                #region 处理子项
                // The request strings are parallel lists, one comma-separated entry per SKU. Index
                // i of SkuPrices, SkuQuantities, SkuOuterIds, SkuBarcode and SkuHdHeight belongs
                // to entry i of SkuProperties. If one of those lists is shorter, the indexing
                // below throws.
                if (!string.IsNullOrEmpty(request.SkuProperties))
                {
                    string[] skuPropertys = request.SkuProperties.Split(',');
                    string[] prices = request.SkuPrices.Split(',');
                    string[] Quantities = request.SkuQuantities.Split(',');
                    string[] OuterIds = request.SkuOuterIds.Split(',');
                    string[] Barcodes = request.SkuBarcode.Split(',');
                    // Each SkuHdHeight entry is a ';'-separated list of "fieldId:value" pairs for
                    // the remaining "sku_" sub-fields of the same SKU.
                    string[] Sizes = request.SkuHdHeight.Split(',');
                    // b is reset for each SKU. If an entry lacks a ":" separator, only that SKU is
                    // skipped.
                    bool b = false;
                    
                    for (int i = 0; i < skuPropertys.Length; i++)
                    {
                        dicProvalue.Clear();
                        b = false;
                        string sizeProVid = string.Empty;
                        string size = string.Empty;
                        string colorProvalue = string.Empty;

                        // One SKU entry is a ';'-separated list of property pairs, for example
                        // "123:789;456:111".
                        string[] fields = skuPropertys[i].Split(';');
                        foreach (var field1 in fields)
                        {
                            string provalue = field1;
                            string[] provaluearr = provalue.Split(':');
                            if (provaluearr.Length < 2)
                            {
                                b = true;
                            }
                            else
                            {
                                // The test is a substring test on the whole pair, not an exact
                                // match on the part before the colon. When a pair would match both
                                // propId and colorPid, the size branch wins because it is checked
                                // first.
                                if (!string.IsNullOrEmpty(propId) && provalue.Contains(propId))
                                {
                                    //尺寸或尺码值
                                    if (provalue.Contains("$"))
                                    {
                                        //标准尺码值
                                        if (provaluearr.Length == 3)
                                        {
                                            // For a three-part pair such as "123:789$x:M", the vid
                                            // is the text before '$' ("789") and the input size is
                                            // the third part ("M"). A plain pair "123:789" sets
                                            // only the vid.
                                            if (provaluearr[1].IndexOf("$") >= 0)
                                            {
                                                sizeProVid = provaluearr[1].Split('$')[0];
                                            }
                                            size = provaluearr[2];
                                        }
                                    }
                                    else
                                    {
                                        if (provaluearr.Length >= 2)
                                        {
                                            sizeProVid = provaluearr[1];
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(colorPid) && provalue.Contains(colorPid))
                                {
                                    // For a pair containing '$', the text after the first '$' is
                                    // split on ':' and its second part is used. "456:1$A:Red"
                                    // gives "Red", while "456:111" gives "111".
                                    if (provalue.Contains("$") && provalue.Contains(":"))
                                    {
                                        //输入值
                                        string[] dollarParts = provalue.Split('$')[1].Split(':');
                                        if (dollarParts.Length >= 2)
                                        {
                                            colorProvalue = dollarParts[1];
                                        }
                                    }
                                    else
                                    {
                                        if (provaluearr.Length >= 2)
                                        {
                                            colorProvalue = provaluearr[1];
                                        }
                                    }
                                }

                                //支持自定义属性值
                                if (provaluearr[1].Contains("-"))
                                {
                                    // A value part containing '-' is stored with its third part,
                                    // so "20:-1:XL" maps "20" to "XL". Other pairs store their
                                    // second part. A property id repeated inside one SKU makes
                                    // Dictionary.Add throw.
                                    if (provaluearr.Length >= 3)
                                    {
                                        dicProvalue.Add(provaluearr[0], provaluearr[2]);
                                    }
                                }
                                else
                                {
                                    if (provaluearr.Length >= 2)
                                    {
                                        dicProvalue.Add(provaluearr[0], provaluearr[1]);
                                    }
                                }
                                
                            }
                        }

                        //看是否有冲突值
                        if (b)
                        {
                            continue;
                        }

                        //商家sku

                        var complex = new ComplexValue();
                        //尺寸或尺码
                        if (singleCheckProperySizeField != null)
                        {
                            // The size value is either the parsed vid for a single-check field or
                            // the parsed size text for an input field. Either one stays empty when
                            // no pair matched propId or the pair had the other form.
                            complex.SetSingleCheckFieldValue(singleCheckProperySizeField.Id, new RENRAFEN.Schema.Values.Value(sizeProVid));
                        }
                        else if (sizeRecommonHeight != null)
                        {
                            complex.SetInputFieldValue(sizeRecommonHeight.Id, size);
                        }

                        //颜色
                        if (colorField1 != null)
                        {
                            if (colorField1.Type == FieldTypeEnum.SingleCheck)
                            {
                                // A single-check colour gets colorProvalue as a checked value,
                                // while an input colour gets the same text as free input.
                                complex.SetSingleCheckFieldValue(colorField1.Id, new RENRAFEN.Schema.Values.Value(colorProvalue));
                            }
                            else
                            {
                                complex.SetInputFieldValue(colorField1.Id, colorProvalue);
                            }
                        }

                        // DataConvert.ToString is applied to each parallel-array entry, and a
                        // field is set only when the schema contains that field.
                        if (sizePrice != null)
                        {
                            complex.SetInputFieldValue(sizePrice.Id, DataConvert.ToString(prices[i]));
                        }

                        if (sizeQuantity != null)
                        {
                            complex.SetInputFieldValue(sizeQuantity.Id, DataConvert.ToString(Quantities[i]));
                        }
                        if (sizeOuterId != null)
                        {
                            complex.SetInputFieldValue(sizeOuterId.Id, DataConvert.ToString(OuterIds[i]));
                        }
                        if (skubarcode != null)
                        {
                            complex.SetInputFieldValue(skubarcode.Id, DataConvert.ToString(Barcodes[i]));
                        }
                        if (skuMarketTime != null)
                        {
                            //补全：上市时间
                            complex.SetInputFieldValue(skuMarketTime.Id, DateTime.Now.ToString("yyyy-MM-dd"));
                        }

                        //查找商品发布配置表

                        #region 处理商品发布配置表

                        foreach (var childField in subs1)
                        {
                            // Sub-fields whose id contains "sku_" take their value from the
                            // matching "fieldId:value" pair in Sizes[i]. Pairs that do not split
                            // into exactly two parts are ignored, as are empty entries.
                            if(childField.Id.IndexOf("sku_") >= 0)
                            {
                                if(!string.IsNullOrEmpty(Sizes[i]))
                                {
                                    string[] sizefiels = Sizes[i].Split(';');
                                    foreach (string field in sizefiels)
                                    {
                                        if (field.IndexOf(":") > 0)
                                        {
                                            string[] kv = field.Split(':');
                                            if (kv.Length == 2)
                                            {
                                                if (kv[0] == childField.Id)
                                                {
                                                    if (childField.Type == FieldTypeEnum.SingleCheck)
                                                    {
                                                        complex.SetSingleCheckFieldValue(childField.Id, new RENRAFEN.Schema.Values.Value(kv[1]));
                                                    }
                                                    else if (childField.Type == FieldTypeEnum.Input)
                                                    {
                                                        complex.SetInputFieldValue(childField.Id, kv[1]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                            // The same sub-field can also take a value from the parsed SKU
                            // properties, keyed by its id without "prop_". This call comes after
                            // the Sizes lookup.
                            string propId1 = childField.Id.Replace("prop_", "");
                            if (dicProvalue.ContainsKey(propId1))
                            {
                                if (childField.Type == FieldTypeEnum.SingleCheck)
                                {
                                    complex.SetSingleCheckFieldValue(childField.Id, new RENRAFEN.Schema.Values.Value(dicProvalue[propId1]));
                                }
                                else if (childField.Type == FieldTypeEnum.Input)
                                {
                                    complex.SetInputFieldValue(childField.Id, dicProvalue[propId1]);
                                }
                            }
                        }

                        #endregion

                        // A SKU that hits the continue above adds no row, so later rows no longer
                        // line up with their SkuProperties index.
                        complexValues.Add(complex);
                    }
                }
                #endregion

                // When SkuProperties is empty, the "sku" copy is still added, with an empty value
                // list.
                multiComplexField1.SetComplexValues(complexValues);
            }


            //2.自定义属性
            string propKey = "prop_extend_" + propId;
            // With no "sku" field, or when no size or colour field was found, these keys become
            // plain "prop_extend_". Both keys are recorded as handled either way.
            string colorPKey = "prop_extend_" + colorPid;
            hasDealFieldIds.Add(propKey);
            hasDealFieldIds.Add(colorPKey);

            //获取属性变换配置
            Dictionary<string, string> dicProPropertys = new Dictionary<string, string>();
            Dictionary<string, string> dicSize = new Dictionary<string, string>();
            Dictionary<string, string> dicColor = new Dictionary<string, string>();
            // dicSize and dicColor map the vid after ':' in Sp_property.Value to its alias name.
            // dicProPropertys maps a whole Value containing '-' to its Name. For all three, the
            // first row for a key wins.
            IList<Sp_property> spPropertys = _spPropertyDao.GetList(spItem.Id);
            if (spPropertys != null)
            {
                foreach (Sp_property sp_p in spPropertys)
                {
                    //支持自定义属性值
                    if (!string.IsNullOrEmpty(sp_p.Aliasname))
                    {
                        // Only rows with an alias and a colon after the first character are
                        // considered. Rows that start with colorPid go to colours, and the rest
                        // are tested against propId. When propId is empty, StartsWith("") is true,
                        // so every non-colour aliased row lands in dicSize.
                        if (sp_p.Value.IndexOf(":") > 0)
                        {
                            // With an empty colorPid, StartsWith("") is true, so the colour
                            // branch is taken only when a colour field was found.
                            if (!string.IsNullOrEmpty(colorPid) && sp_p.Value.StartsWith(colorPid))
                            {
                                if (!dicColor.ContainsKey(sp_p.Value.Split(':')[1]))
                                {
                                    dicColor.Add(sp_p.Value.Split(':')[1], sp_p.Aliasname);
                                }
                            }
                            else if (sp_p.Value.StartsWith(propId))
                            {
                                if (!dicSize.ContainsKey(sp_p.Value.Split(':')[1]))
                                {
                                    dicSize.Add(sp_p.Value.Split(':')[1], sp_p.Aliasname);
                                }
                            }
                        }
                    }
                    // This check runs for every row whether or not it has an alias. When colorPid
                    // is empty, every Value containing '-' is added.
                    if (sp_p.Value.StartsWith(colorPid))
                    {
                        if (sp_p.Value.IndexOf("-") >= 0)
                        {
                            if (!dicProPropertys.ContainsKey(sp_p.Value))
                            {
                                dicProPropertys.Add(sp_p.Value, sp_p.Name);
                            }
                        }
                    }
                }
            }

            //2.1尺码
            if (addItemId2Field.ContainsKey(propKey))
            {
                // A non-MultiComplexField entry under propKey gives null here, and reading its Id
                // throws.
                MultiComplexField multiComplexField = addItemId2Field[propKey] as MultiComplexField;

                MultiComplexField multiComplexField1 = new MultiComplexField { 
                    Id = multiComplexField.Id,
                    Name = multiComplexField.Name
                };
                itemaddFields.Add(multiComplexField1);

                List<Field> subs1 = multiComplexField.GetFieldList();

                //尺码
                var singleCheckPropertySizeField = subs1.Find(p => p.Name.Equals("尺码")) as SingleCheckField;

                //个性化商品名称
                InputField aliasNameField = subs1.Find(p => p.Id == "alias_name") as InputField;

                var list1 = new List<ComplexValue>();

                // Each aliased size adds one row with the vid checked in the sub-field named
                // exactly "尺码" and the alias in "alias_name". Without dicSize entries the copy
                // gets an empty list.
                foreach (string size in dicSize.Keys)
                {
                    var complex = new ComplexValue();
                    list1.Add(complex);
                    if (singleCheckPropertySizeField != null)
                    {
                        complex.SetSingleCheckFieldValue(singleCheckPropertySizeField.Id, new RENRAFEN.Schema.Values.Value(size));
                    }
                    if (aliasNameField != null)
                    {
                        complex.SetInputFieldValue(aliasNameField.Id, dicSize[size]);
                    }
                }

                multiComplexField1.SetComplexValues(list1);
                //添加子项 end
            }

            //本地图片处理逻辑
            if (addItemId2Field.ContainsKey(colorPKey))
            {
                #region 颜色代表的图片进行批量上传处理

                // Keys of dicProValueAndUrl are "pid:vid" strings that map to picture paths
                // relative to AppConfig.CurrentDomainDirectory. Keys without ':' are skipped, and
                // each remaining picture is moved before any row is built.
                var localPictures = new Dictionary<string, string>();
                foreach (var d in dicProValueAndUrl.Keys)
                {
                    string pq = d;

                    if (pq.IndexOf(':') >= 0)
                    {
                        if (dicProPropertys.ContainsKey(pq))
                        {
                            // A key that has an entry in dicProPropertys is stored under that
                            // property's Name. Any other key is stored under its vid, so "456:111"
                            // gives "111". Two keys that yield the same name or vid make Add
                            // throw.
                            localPictures.Add(dicProPropertys[pq], MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[pq], 262144, spItem.Shopid));
                        }
                        else
                        {
                            localPictures.Add(pq.Split(':')[1], MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + dicProValueAndUrl[pq], 262144, spItem.Shopid));
                        }
                    }
                }
                #endregion

                // A non-MultiComplexField entry under colorPKey gives null here, and reading its
                // Id throws.
                MultiComplexField multiComplexField = addItemId2Field[colorPKey] as MultiComplexField;
                MultiComplexField multiComplexField1 = new MultiComplexField { 
                    Id = multiComplexField.Id,
                    Name = multiComplexField.Name
                };

                itemaddFields.Add(multiComplexField1);

                List<Field> subs1 = multiComplexField.GetFieldList();

                //颜色
                var colorField1 = subs1.Find(f => f.Name.Equals("颜色"));

                //个性化商品名称
                InputField aliasNameField = subs1.Find(p => p.Id == "alias_name") as InputField;

                // Sub-fields are located by fixed ids: "alias_name", "prop_image" and "basecolor".
                // The colour field is the one whose name is exactly "颜色".
                InputField colorpicField = subs1.Find(f => f.Id == "prop_image") as InputField;
                InputField basecolorField = subs1.Find(p => p.Id == "basecolor") as InputField;

                var list1 = new List<ComplexValue>();
                // Each aliased colour from dicColor adds one row. A single-check colour field
                // takes the vid, while an input colour field takes the alias text.
                foreach (string color in dicColor.Keys)
                {
                    var complex = new ComplexValue();
                    list1.Add(complex);
                    if (colorField1 != null)
                    {
                        if (colorField1.Type == FieldTypeEnum.SingleCheck)
                        {
                            complex.SetSingleCheckFieldValue(colorField1.Id, new RENRAFEN.Schema.Values.Value(color));
                        }
                        else
                        {
                            complex.SetInputFieldValue(colorField1.Id, dicColor[color]);
                        }
                    }
                    if (aliasNameField != null)
                    {
                        complex.SetInputFieldValue(aliasNameField.Id, dicColor[color]);
                    }
                    if (colorpicField != null)
                    {
                        // Pictures are matched by vid. A matched picture is removed so that the
                        // leftover loop below does not add it a second time. Pictures stored under
                        // a dicProPropertys Name match only when that Name equals a vid.
                        if (localPictures.ContainsKey(color))
                        {
                            complex.SetInputFieldValue(colorpicField.Id, localPictures[color]);
                            localPictures.Remove(color);
                        }
                    }
                    if (basecolorField != null)
                    {
                        // Every row, including the leftover-picture rows, gets the same three
                        // fixed basecolor values.
                        var basecolors = new List<Value>();
                        basecolors.Add(new Value("28338"));
                        basecolors.Add(new Value("28341"));
                        basecolors.Add(new Value("107121"));
                        complex.SetMultiCheckFieldValues(basecolorField.Id, basecolors);
                    }
                }

                //如果还有多余的颜色图片，则按照图片格式进行补全
                foreach (var color in localPictures.Keys)
                {
                    // Leftover pictures become extra rows keyed by their vid or Name. These rows
                    // have no alias_name value.
                    var complex = new ComplexValue();
                    list1.Add(complex);
                    if (colorField1 != null)
                    {
                        if (colorField1.Type == FieldTypeEnum.SingleCheck)
                        {
                            complex.SetSingleCheckFieldValue(colorField1.Id, new RENRAFEN.Schema.Values.Value(color));
                        }
                        else
                        {
                            complex.SetInputFieldValue(colorField1.Id, color);
                        }
                    }
                    if (colorpicField != null)
                    {
                        complex.SetInputFieldValue(colorpicField.Id, localPictures[color]);
                    }

                    if (basecolorField != null)
                    {
                        var basecolors = new List<Value>();
                        basecolors.Add(new Value("28338"));
                        basecolors.Add(new Value("28341"));
                        basecolors.Add(new Value("107121"));
                        complex.SetMultiCheckFieldValues(basecolorField.Id, basecolors);
                    }
                }

                // The rows from dicColor come first, followed by the rows for leftover pictures.
                multiComplexField1.SetComplexValues(list1);
                //添加子项 end
            }

        }
    }
}
