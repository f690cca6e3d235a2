/*
 * Updates an existing Tmall item through the schema-based item update API. It fetches the update
 * schema for the item and parses it into fields keyed by id. It then builds a separate list of new
 * fields, each carrying only the schema field's id and name plus a value taken from the request,
 * the stored item, or a fixed choice. Every key handled explicitly goes into removeKeyIds and is
 * dropped from the parsed map, so a generic pass can fill the remaining property fields from
 * GetPid2values and log whatever is still left. The filled list is serialized with SchemaWriter
 * and sent in one update call, whose outcome goes into the returned UploadMessage.
 */
using Renrafen.Ixvonex.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.Common;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Factory;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Values;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Top.Api.Domain;
using Top.Api.Request;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 天猫刊登服务
    /// </summary>
    partial class ModifyItemTmallService : TaobaoService
    {
        /// <summary>
        /// 刊登产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private DbEntity.UploadMessage UpdateItemForSchema(ItemUpdateRequest request, Sp_item spItem, Dictionary<string, string> dicProValueAndUrl)
        {
            // umRet is the one result object for every exit path. Each early failure sets IsOk to
            // false with a message and returns it at once; otherwise the final update response
            // decides its state at the very end.
            Renrafen.Tool.ComModule.DbEntity.UploadMessage umRet = new DbEntity.UploadMessage();

            //获取Schema
            Top.Api.Request.TmallItemUpdateSchemaGetRequest schemaGetRequest = new Top.Api.Request.TmallItemUpdateSchemaGetRequest();
            // The schema request identifies the item by NumIid and also passes ProductId and Cid.
            // The same three identifiers are sent again on the final update request, so the schema
            // read here and the update that fills it refer to the same item, product and category.
            schemaGetRequest.ItemId = request.NumIid;
            schemaGetRequest.ProductId = request.ProductId;
            schemaGetRequest.CategoryId = request.Cid;
            // The call runs against the shop in spItem.Shopid. The same shop id is used for the
            // final update, for the wireless description rewrite and for every picture move below.
            var schemaGetResponse = ToolServer.Taobao.Item.TmallItemUpdateSchemaGet(schemaGetRequest, spItem.Shopid);

            // A null response means no result came back at all. The three identifiers are logged
            // joined with no separator to trace which item failed, and the method stops before any
            // parsing.
            if (schemaGetResponse == null)
            {
                umRet.IsOk = false;
                umRet.ErrorMessage = "获取itemUpdateSechema报错";
                Renrafen.CommonUtil.Log.WriteLog(schemaGetRequest.ItemId.ToString() + request.ProductId + request.Cid);
                return umRet;
            }

            // An error response carries the platform's sub-error text, which becomes the
            // user-facing message. The raw response body goes only to the log.
            if (schemaGetResponse.IsError)
            {
                umRet.IsOk = false;
                umRet.ErrorMessage = schemaGetResponse.SubErrMsg;
                Renrafen.CommonUtil.Log.WriteLog(schemaGetResponse.Body);
                return umRet;
            }

            // UpdateItemResult holds the schema XML that SchemaReader turns into a map from field
            // id to field object.
            var schemaGetText = schemaGetResponse.UpdateItemResult;

            //解析Schema
            IDictionary<string, Field> fieldDictionary = SchemaReader.ReadXmlForMap(schemaGetText);

            // Parsing failure comes back as a null map. Every later step indexes this dictionary,
            // so the method must stop here before any lookup.
            if (fieldDictionary == null)
            {
                umRet.IsOk = false;
                umRet.ErrorMessage = "解析xml出错";
                Renrafen.CommonUtil.Log.WriteLog("解析xml出错");
                return umRet;
            }

            // dic maps a property id, without the "prop_" prefix, to its list of values from the
            // request. Only the generic pass near the end reads it: single-choice and input fields
            // take the first entry, and multi-choice fields take every entry.
            var dic = GetPid2values(request);

            // removeKeyIds collects the keys handled explicitly. Those keys are removed from
            // fieldDictionary before the generic pass, so that pass never fills a field twice.
            // "infos" is listed from the start, which drops it without ever sending a value for
            // it.
            List<string> removeKeyIds = new List<string>();
            removeKeyIds.Add("infos");
            // schemaList is the only thing serialized and sent, so a field the schema offers but
            // that never gets added here is not submitted. Each entry is a new object holding the
            // schema field's Id and Name plus a value; the schema's rules and options are not
            // copied.
            List<Field> schemaList = new List<Field>();

            //----------------获取产品基本信息--------------------------------
            if (fieldDictionary.ContainsKey("title"))
            {
                // The as-cast expects the schema to declare title as an input field. Any other
                // type yields null, and reading its Id on the next line would then throw.
                removeKeyIds.Add("title");
                var title = fieldDictionary["title"] as InputField;
                var inputField = new InputField()
                {
                    Id = title.Id,
                    Name = title.Name,
                };
                // The field is added to the list before its value is assigned. Because the list
                // holds a reference to the same object, setting Value afterwards still reaches the
                // serialized output.
                schemaList.Add(inputField);
                inputField.Value = request.Title;
            }

            if (fieldDictionary.ContainsKey("short_title"))
            {
                removeKeyIds.Add("short_title");
                var shortTitle = fieldDictionary["short_title"] as InputField;
                var inputField = new InputField()
                {
                    Id = shortTitle.Id,
                    Name = shortTitle.Name,
                };
                schemaList.Add(inputField);
                // The short title comes from the stored item record, not from the request.
                inputField.Value = spItem.ShortTitle;
            }

            if (fieldDictionary.ContainsKey("sell_points"))
            {
                //开启必须5个卖点
                if(!string.IsNullOrEmpty(request.SellPoint))
                {
                    // sell_points is filled only when the request text holds exactly five
                    // semicolon-separated parts, for example "a;b;c;d;e". A trailing separator, as
                    // in "a;b;c;d;e;", splits into six parts and is skipped. Text with no
                    // semicolon at all is skipped as well.
                    if (request.SellPoint.IndexOf(";") >= 0)
                    {
                        var points = request.SellPoint.Split(';');
                        if (points.Length == 5)
                        {
                            var sellPointsField = fieldDictionary["sell_points"];
                            // Only a compound schema field is handled. The key is recorded for
                            // removal only inside this branch. If any condition above fails,
                            // sell_points stays in the dictionary, reaches the generic pass and,
                            // unless that pass fills it, appears in the leftover log.
                            if (sellPointsField.Type == FieldTypeEnum.CompoundMode)
                            {
                                var sellPointcom = sellPointsField as ComplexField;
                                removeKeyIds.Add("sell_points");
                                var complexField = new ComplexField()
                                {
                                    Id = sellPointcom.Id,
                                    Name = sellPointcom.Name,
                                };
                                schemaList.Add(complexField);


                                // Each part goes to the sub-field with the matching index, from
                                // part 0 into sell_point_0 through part 4 into sell_point_4. If a
                                // sub-field is missing from the schema, its part is simply not
                                // sent.
                                var complexValueSelPoints = new ComplexValue();
                                var fieldList = sellPointcom.GetFieldList();

                                var f1 = fieldList.Find(f => f.Id == "sell_point_0") as InputField;
                                if (f1 != null)
                                {
                                    complexValueSelPoints.SetInputFieldValue(f1.Id, points[0]);
                                }
                                var f2 = fieldList.Find(f => f.Id == "sell_point_1") as InputField;
                                if (f2 != null)
                                {
                                    complexValueSelPoints.SetInputFieldValue(f2.Id, points[1]);
                                }
                                var f3 = fieldList.Find(f => f.Id == "sell_point_2") as InputField;
                                if (f3 != null)
                                {
                                    complexValueSelPoints.SetInputFieldValue(f3.Id, points[2]);
                                }

                                var f4 = fieldList.Find(f => f.Id == "sell_point_3") as InputField;
                                if (f4 != null)
                                {
                                    complexValueSelPoints.SetInputFieldValue(f4.Id, points[3]);
                                }

                                var f5 = fieldList.Find(f => f.Id == "sell_point_4") as InputField;
                                if (f5 != null)
                                {
                                    complexValueSelPoints.SetInputFieldValue(f5.Id, points[4]);
                                }

                                // The compound value is attached only after all five sub-values
                                // have been set on it.
                                complexField.SetComplexValue(complexValueSelPoints);
                            }
                        }
                    }
                }
            }

            if (fieldDictionary.ContainsKey("item_status"))
            {
                // start_time is marked as handled together with item_status. It is filled only in
                // the scheduled branch below, but it is dropped in every branch, so the generic
                // pass never touches it.
                removeKeyIds.Add("item_status");
                removeKeyIds.Add("start_time");
                var item_status = fieldDictionary["item_status"] as SingleCheckField;
                var singleCheckField = new SingleCheckField()
                {
                    Id = item_status.Id,
                    Name = item_status.Name,
                };
                schemaList.Add(singleCheckField);
                string approveStatus = request.ApproveStatus;
                // The status option comes from ApproveStatus. "onsale" selects "0". Any other
                // value selects "1" when ListTime is in the future and "2" otherwise. For example,
                // a non-onsale request whose ListTime is tomorrow gets "1" plus a start_time input
                // carrying that ListTime.
                switch (approveStatus)
                {
                    case "onsale"://出售中
                        singleCheckField.SetValue("0");
                        break;
                    default:
                        // Convert.ToDateTime returns DateTime.MinValue for null, so a missing
                        // ListTime falls into the "2" branch. Text that cannot be parsed as a date
                        // throws instead. The comparison is against local time from DateTime.Now.
                        if (Convert.ToDateTime(request.ListTime) > DateTime.Now)
                        {
                            singleCheckField.SetValue("1");
                            if (fieldDictionary.ContainsKey("start_time"))
                            {
                                var start_time = fieldDictionary["start_time"] as InputField;
                                var inputField = new InputField()
                                {
                                    Id = start_time.Id,
                                    Name = start_time.Name,
                                    Value = DataConvert.ToString(request.ListTime)
                                };

                                // start_time is added only when the schema offers it. Its value is
                                // the request's ListTime converted to text by DataConvert.
                                schemaList.Add(inputField);
                            }
                        }
                        else
                        {
                            singleCheckField.SetValue("2");
                        }

                        break;
                }
            }

            // item_type is sent with the fixed option value "b"; the request is not consulted.
            if(fieldDictionary.ContainsKey("item_type"))//产品类型
            {
                removeKeyIds.Add("item_type");
                var item_type = fieldDictionary["item_type"] as SingleCheckField;
                var singleCheckField = new SingleCheckField()
                {
                    Id = item_type.Id,
                    Name = item_type.Name,
                };
                schemaList.Add(singleCheckField);
                singleCheckField.SetValue("b");
            }

            if (fieldDictionary.ContainsKey("stuff_status"))//成色
            {
                // stuff_status likewise gets the fixed option value "5", with no input from the
                // request.
                removeKeyIds.Add("stuff_status");
                var stuff_status = fieldDictionary["stuff_status"] as SingleCheckField;
                var singleCheckField = new SingleCheckField()
                {
                    Id = stuff_status.Id,
                    Name = stuff_status.Name,
                };
                schemaList.Add(singleCheckField);
                singleCheckField.SetValue("5");
            }

            if (fieldDictionary.ContainsKey("sub_stock"))//sku拍下减库存
            {
                removeKeyIds.Add("sub_stock");
                var sub_stock = fieldDictionary["sub_stock"] as SingleCheckField;
                var singleCheckField = new SingleCheckField()
                {
                    Id = sub_stock.Id,
                    Name = sub_stock.Name,
                };
                schemaList.Add(singleCheckField);

                // Only a SubStock that converts to exactly 1 selects "true". Every other number
                // selects "false", including 0 and whatever DataConvert.ToLong yields for text it
                // cannot parse.
                var skuStock = DataConvert.ToLong(request.SubStock);
                if (skuStock == 1)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }

            if (fieldDictionary.ContainsKey("second_kill"))//秒杀类型
            {
                // second_kill is handled here so it never reaches the generic pass. Its values
                // come from the local type string, which maps web_only, wap_only and web_and_wap
                // to the web and wap option values.
                removeKeyIds.Add("second_kill");
                var second_kill = fieldDictionary["second_kill"] as MultiCheckField;
                var multiCheckField = new MultiCheckField()
                {
                    Id = second_kill.Id,
                    Name = second_kill.Name,
                };
                schemaList.Add(multiCheckField);

                var type = "";
                List<Value> values = new List<Value>();
                if (type == "web_only")
                {
                    values.Add(new Value("web"));
                }
                else if (type == "wap_only")
                {
                    values.Add(new Value("wap"));
                }
                else if (type == "web_and_wap")
                {
                    values.Add(new Value("web"));
                    values.Add(new Value("wap"));
                }
                multiCheckField.SetValues(values);
            }


            if (fieldDictionary.ContainsKey("auction_point"))
            {
                removeKeyIds.Add("auction_point");
                var auctionPoint = fieldDictionary["auction_point"] as InputField;
                var inputField = new InputField()
                {
                    Id = auctionPoint.Id,
                    Name = auctionPoint.Name,
                };

                schemaList.Add(inputField);

                // The request stores points scaled by 100, so an AuctionPoint of 50 becomes 0.5
                // here. The value then passes three schema rules in order: regex, then minimum,
                // then maximum.
                decimal point = (decimal)request.AuctionPoint.Value / 100;

                // The regex rule is tested against the value formatted with two decimals, so 0.5
                // is checked as "0.50". On a mismatch the point is reset to 0.5 before the range
                // rules run, so the clamps below can still move that fallback.
                var regexRule = auctionPoint.GetRuleByName("regexRule");
                if (regexRule != null)
                {
                    if (!Regex.IsMatch(point.ToString("F2"), regexRule.Value))
                    {
                        point = 0.5M;
                    }
                }

                // The min and max rules clamp the point into the schema's range. With a min of 0.5
                // and a max of 5, a computed 0.2 is raised to 0.5 and a computed 7 is lowered to
                // 5. Convert.ToDecimal throws if a rule's value is not numeric text.
                var minValueRule = auctionPoint.GetRuleByName("minValueRule");
                if (minValueRule != null)
                {
                    var minValue = Convert.ToDecimal(minValueRule.Value);
                    if (point < minValue) point = minValue;
                }

                var maxValueRule = auctionPoint.GetRuleByName("maxValueRule");
                if (maxValueRule != null)
                {
                    var maxValue = Convert.ToDecimal(maxValueRule.Value);
                    if (point > maxValue) point = maxValue;
                }

                // The clamped decimal is written in its default text form, for example 0.5 for an
                // AuctionPoint of 50 that passed every rule.
                inputField.Value = point.ToString();
            }

            // SKU data takes one of three paths, chosen by which key the schema contains:
            // std_size_group is checked first, then darwin_sku, and otherwise the standard handler
            // runs. Each helper receives the same field map, request, schemaList, removeKeyIds,
            // picture map and item as this method.
            if (fieldDictionary.ContainsKey("std_size_group"))//自定义尺码
            {
                DoCustomSizeSku(fieldDictionary, request, schemaList, removeKeyIds, dicProValueAndUrl, spItem);
            }
            else if (fieldDictionary.ContainsKey("darwin_sku"))
            {
                DoDarwinSku(fieldDictionary, request, schemaList, removeKeyIds, dicProValueAndUrl, spItem);
            }
            else
            {
                DoStandSizeSku(fieldDictionary, request, schemaList, removeKeyIds, dicProValueAndUrl, spItem);
            }

            // lang is sent with its id and name but with no selected value.
            if (fieldDictionary.ContainsKey("lang"))//语言
            {
                var lang = fieldDictionary["lang"] as SingleCheckField;
                removeKeyIds.Add("lang");
                var singleCheckField = new SingleCheckField()
                {
                    Id = lang.Id,
                    Name = lang.Name,
                };
                schemaList.Add(singleCheckField);
            }

            if (fieldDictionary.ContainsKey("quantity"))//库存数量
            {
                var quantity = fieldDictionary["quantity"] as InputField;
                removeKeyIds.Add("quantity");
                var inputField = new InputField()
                {
                    Id = quantity.Id,
                    Name = quantity.Name,
                };
                schemaList.Add(inputField);

                // The stock count goes through DataConvert.ToLong, so it is always sent as a whole
                // number in decimal text, whatever form Num held.
                var num = DataConvert.ToLong(request.Num);
                inputField.Value = num.ToString();
            }

            if (fieldDictionary.ContainsKey("price"))//价格
            {
                var price = fieldDictionary["price"] as InputField;
                removeKeyIds.Add("price");
                var inputField = new InputField()
                {
                    Id = price.Id,
                    Name = price.Name,
                };
                schemaList.Add(inputField);

                // Convert.ToDecimal returns 0 for a null Price and throws FormatException for text
                // that is not numeric. The result is sent as decimal text.
                var p = Convert.ToDecimal(request.Price);
                inputField.Value = p.ToString();
            }

            if (fieldDictionary.ContainsKey("barcode"))
            {
                var field = fieldDictionary["barcode"];
                // barcode is handled only as a simple input. For any other schema type nothing is
                // added and the key is not removed, so it reaches the generic pass and possibly
                // the leftover log.
                if (field.Type == FieldTypeEnum.SimpleMode)
                {
                    var barcode = field as InputField;

                    removeKeyIds.Add("barcode");

                    var inputField = new InputField()
                    {
                        Id = barcode.Id,
                        Name = barcode.Name
                    };

                    schemaList.Add(inputField);

                    var value = request.Barcode;
                    inputField.Value = value;
                }
            }

            if (fieldDictionary.ContainsKey("has_discount"))
            {
                var has_discount = fieldDictionary["has_discount"] as SingleCheckField;
                removeKeyIds.Add("has_discount");
                var singleCheckField = new SingleCheckField()
                {
                    Id = has_discount.Id,
                    Name = has_discount.Name,
                };
                schemaList.Add(singleCheckField);

                // The request's discount flag becomes the option text "true" or "false" via
                // DataConvert.ToBoolean.
                bool b = DataConvert.ToBoolean(request.HasDiscount);
                if (b)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }

            if (fieldDictionary.ContainsKey("delivery_way"))
            {
                // All keys for delivery options, freight and local-life service are marked as
                // handled together. Whichever of them are not filled below are still kept out of
                // the generic pass.
                removeKeyIds.Add("delivery_way");
                removeKeyIds.Add("freight_payer");
                removeKeyIds.Add("freight_by_buyer");
                removeKeyIds.Add("freight");
                removeKeyIds.Add("postage_id");
                removeKeyIds.Add("locality_life.expirydate");
                removeKeyIds.Add("locality_life.expirydate.startend");
                removeKeyIds.Add("locality_life.expirydate.end");
                removeKeyIds.Add("locality_life.expirydate.severalDays");
                removeKeyIds.Add("expired_refund");
                removeKeyIds.Add("locality_life.network_id");
                removeKeyIds.Add("locality_life.merchant");
                removeKeyIds.Add("locality_life.verification");
                removeKeyIds.Add("auto_refund");
                var delivery_way = fieldDictionary["delivery_way"] as MultiCheckField;
                var multiCheckField = new MultiCheckField()
                {
                    Id = delivery_way.Id,
                    Name = delivery_way.Name,
                };
                schemaList.Add(multiCheckField);

                // delivery_wayList holds the selected delivery option ids. It is built with the
                // single id 2, so the multi-check below is sent with the one value "2".
                var delivery_wayList = new List<long>();
                delivery_wayList.Add(2);


                var multiCheckFieldValues = new List<Value>();
                foreach (var id in delivery_wayList)
                {
                    // Each id becomes one Value holding its decimal text.
                    multiCheckFieldValues.Add(new Value(id.ToString()));
                }
                multiCheckField.SetValues(multiCheckFieldValues);

                //快递
                if (delivery_wayList.Contains(2))
                {
                    // In the express branch, freight_payer decides which of the remaining freight
                    // fields are sent.
                    if (fieldDictionary.ContainsKey("freight_payer"))
                    {
                        var freight_payer = fieldDictionary["freight_payer"] as SingleCheckField;
                        var singleCheckField = new SingleCheckField()
                        {
                            Id = freight_payer.Id,
                            Name = freight_payer.Name,
                        };
                        schemaList.Add(singleCheckField);

                        // "seller" selects option "2" and fills nothing else. "buyer" selects "1"
                        // and then chooses between a postage template and explicit fees. Any other
                        // FreightPayer, null included, adds the field with no value.
                        switch (request.FreightPayer)
                        {
                            case "seller":
                                singleCheckField.SetValue("2");
                                break;
                            case "buyer":
                                singleCheckField.SetValue("1");

                                if (fieldDictionary.ContainsKey("freight_by_buyer"))
                                {
                                    var freight_by_buyer = fieldDictionary["freight_by_buyer"] as SingleCheckField;
                                    var singleCheckField2 = new SingleCheckField()
                                    {
                                        Id = freight_by_buyer.Id,
                                        Name = freight_by_buyer.Name,
                                    };
                                    schemaList.Add(singleCheckField2);

                                    // A PostageId that converts to a positive number selects the
                                    // "postage" option and sends that id in postage_id. Zero, a
                                    // negative value or text that cannot be parsed selects
                                    // "freight_details" and sends the explicit fees instead. For
                                    // example, PostageId "12345" gives postage plus a postage_id
                                    // of 12345.
                                    var postageId = DataConvert.ToLong(request.PostageId);
                                    if (postageId > 0)
                                    {
                                        singleCheckField2.SetValue("postage");
                                        if (fieldDictionary.ContainsKey("postage_id"))
                                        {
                                            var postage_id = fieldDictionary["postage_id"] as InputField;
                                            var inputField = new InputField()
                                            {
                                                Id = postage_id.Id,
                                                Name = postage_id.Name,

                                                Value = postageId.ToString()
                                            };
                                            schemaList.Add(inputField);
                                        }
                                    }
                                    else
                                    {
                                        singleCheckField2.SetValue("freight_details");
                                        if (fieldDictionary.ContainsKey("freight"))
                                        {
                                            var freight = fieldDictionary["freight"] as ComplexField;
                                            var complexField = new ComplexField()
                                            {
                                                Id = freight.Id,
                                                Name = freight.Name,
                                            };

                                            schemaList.Add(complexField);

                                            // Each fee sub-field is filled only if the schema's
                                            // freight field declares it: express_fee from
                                            // ExpressFee, post_fee from PostFee and ems_fee from
                                            // EmsFee. The request text is passed on as-is.
                                            var complexValue = new ComplexValue();
                                            var fieldList = freight.GetFieldList();

                                            var f1 = fieldList.Find(f => f.Id == "express_fee") as InputField;
                                            if (f1 != null)
                                            {
                                                complexValue.SetInputFieldValue(f1.Id, request.ExpressFee);
                                            }
                                            var f2 = fieldList.Find(f => f.Id == "post_fee") as InputField;
                                            if (f2 != null)
                                            {
                                                complexValue.SetInputFieldValue(f2.Id, request.PostFee);
                                            }
                                            var f3 = fieldList.Find(f => f.Id == "ems_fee") as InputField;
                                            if (f3 != null)
                                            {
                                                complexValue.SetInputFieldValue(f3.Id, request.EmsFee);
                                            }
                                            complexField.SetComplexValue(complexValue);
                                        }
                                    }

                                }


                                break;
                            default:
                                break;
                        }

                    }
                }

                //生活服务
                if (delivery_wayList.Contains(1))
                {
                    // The fields from here to the end of this block are filled only when
                    // delivery_wayList contains 1.
                    if (fieldDictionary.ContainsKey("locality_life.expirydate"))
                    {
                        var locality_life_expirydate = fieldDictionary["locality_life.expirydate"] as SingleCheckField;
                        var singleCheckField = new SingleCheckField()
                        {
                            Id = locality_life_expirydate.Id,
                            Name = locality_life_expirydate.Name,
                        };
                        schemaList.Add(singleCheckField);

                        // expirydateType is both the selected option value and the switch key, so
                        // the option sent and the sub-field added stay in step. Case 1 fills the
                        // start and end sub-fields; cases 2 and 3 add their field without a value.
                        var expirydateType = 1;
                        singleCheckField.SetValue(expirydateType.ToString());
                        switch (expirydateType)
                        {
                            case 1://与商品上下架时间一致
                                if (fieldDictionary.ContainsKey("locality_life.expirydate.startend"))
                                {
                                    var startend = fieldDictionary["locality_life.expirydate.startend"] as ComplexField;
                                    var complexField = new ComplexField()
                                    {
                                        Id = startend.Id,
                                        Name = startend.Name,
                                    };
                                    schemaList.Add(complexField);

                                    var complexValue = new ComplexValue();
                                    var fieldList = startend.GetFieldList();

                                    var f1 = fieldList.Find(f => f.Id == "locality_life.expirydate.startend.start") as InputField;
                                    if (f1 != null)
                                    {
                                        complexValue.SetInputFieldValue(f1.Id, "实际开始时间");
                                    }
                                    var f2 = fieldList.Find(f => f.Id == "locality_life.expirydate.startend.end") as InputField;
                                    if (f2 != null)
                                    {
                                        complexValue.SetInputFieldValue(f2.Id, "实际结束时间");
                                    }

                                    complexField.SetComplexValue(complexValue);
                                }
                                break;
                            case 2://自定义结束时间
                                if (fieldDictionary.ContainsKey("locality_life.expirydate.end"))
                                {

                                    var end = fieldDictionary["locality_life.expirydate.end"] as InputField;
                                    var inputField = new InputField()
                                    {
                                        Id = end.Id,
                                        Name = end.Name,
                                    };
                                    schemaList.Add(inputField);
                                }

                                break;
                            case 3://自定义有效天数
                                if (fieldDictionary.ContainsKey("locality_life.expirydate.severalDays"))
                                {

                                    var severalDays = fieldDictionary["locality_life.expirydate.severalDays"] as InputField;
                                    var inputField = new InputField()
                                    {
                                        Id = severalDays.Id,
                                        Name = severalDays.Name,
                                    };
                                    schemaList.Add(inputField);
                                }

                                break;
                            default:
                                break;
                        }
                    }

                    if (fieldDictionary.ContainsKey("expired_refund"))
                    {
                        var expired_refund = fieldDictionary["expired_refund"] as ComplexField;
                        var complexField = new ComplexField()
                        {
                            Id = expired_refund.Id,
                            Name = expired_refund.Name,
                        };
                        schemaList.Add(complexField);

                        // The refund percent starts at 100 and is clamped twice: first by the
                        // rules on the expired_refund container, then by the min and max rules on
                        // the inner expired_refund_rate field. For example, a container maximum of
                        // 90 and a field maximum of 80 give 80. With no rules at all it stays 100.
                        var percent = (decimal)100;
                        var maxValueRule2 = expired_refund.GetRuleByName("minValueRule");
                        if (maxValueRule2 != null)
                        {
                            var maxValue = Convert.ToDecimal(maxValueRule2.Value);
                            if (percent < maxValue) percent = maxValue;
                        }

                        var minValueRule2 = expired_refund.GetRuleByName("maxValueRule");
                        if (minValueRule2 != null)
                        {
                            var minValue = Convert.ToDecimal(minValueRule2.Value);
                            if (percent > minValue) percent = minValue;
                        }

                        var complexValue = new ComplexValue();
                        var fieldList = expired_refund.GetFieldList();

                        var f1 = fieldList.Find(f => f.Id == "support_expired_refund_rate") as SingleCheckField;
                        if (f1 != null)
                        {
                            // The support flag is set to "1" only when the schema declares that
                            // sub-field, and the rate is written only when its input sub-field
                            // exists.
                            complexValue.SetSingleCheckFieldValue(f1.Id, new Value("1"));
                        }
                        var f2 = fieldList.Find(f => f.Id == "expired_refund_rate") as InputField;
                        if (f2 != null)
                        {
                            var minValueRule = f2.GetRuleByName("minValueRule");
                            if (minValueRule != null)
                            {
                                var minValue = Convert.ToDecimal(minValueRule.Value);
                                if (percent < minValue) percent = minValue;
                            }

                            var maxValueRule = f2.GetRuleByName("maxValueRule");
                            if (maxValueRule != null)
                            {
                                var maxValue = Convert.ToDecimal(maxValueRule.Value);
                                if (percent > maxValue) percent = maxValue;
                            }

                            complexValue.SetInputFieldValue(f2.Id, percent.ToString());
                        }

                        complexField.SetComplexValue(complexValue);
                    }

                    if (fieldDictionary.ContainsKey("locality_life.network_id"))
                    {
                        // The network id input is sent with its id and name only, without a value.
                        var fields = fieldDictionary["locality_life.network_id"] as InputField;
                        var inputField = new InputField()
                        {
                            Id = fields.Id,
                            Name = fields.Name,
                        };
                        schemaList.Add(inputField);
                    }

                    if (fieldDictionary.ContainsKey("locality_life.merchant"))
                    {
                        var merchant = fieldDictionary["locality_life.merchant"] as ComplexField;
                        var complexField = new ComplexField()
                        {
                            Id = merchant.Id,
                            Name = merchant.Name,
                        };
                        schemaList.Add(complexField);

                        var complexValue = new ComplexValue();
                        var fieldList = merchant.GetFieldList();

                        // The merchant id and name are written only for the sub-fields the
                        // schema's merchant field declares.
                        var f1 = fieldList.Find(f => f.Id == "locality_life.merchant.id") as InputField;
                        if (f1 != null)
                        {
                            complexValue.SetInputFieldValue(f1.Id, "实际码商ID");
                        }
                        var f2 = fieldList.Find(f => f.Id == "locality_life.merchant.name") as InputField;
                        if (f2 != null)
                        {
                            complexValue.SetInputFieldValue(f2.Id, "实际码商名称");
                        }

                        complexField.SetComplexValue(complexValue);
                    }

                    if (fieldDictionary.ContainsKey("locality_life.verification"))
                    {
                        var locality_life_verification = fieldDictionary["locality_life.verification"] as SingleCheckField;
                        var singleCheckField = new SingleCheckField()
                        {
                            Id = locality_life_verification.Id,
                            Name = locality_life_verification.Name,
                        };
                        schemaList.Add(singleCheckField);

                        // The verification choice is sent with the fixed option value "1".
                        singleCheckField.SetValue("1");
                    }

                    if (fieldDictionary.ContainsKey("auto_refund"))
                    {
                        var auto_refund = fieldDictionary["auto_refund"] as ComplexField;
                        var complexField = new ComplexField()
                        {
                            Id = auto_refund.Id,
                            Name = auto_refund.Name,
                        };
                        schemaList.Add(complexField);

                        // auto_refund follows the same two-stage clamp from 100 as expired_refund.
                        // It then sets support_auto_refund_rate to "1" and writes the clamped
                        // percent into auto_refund_rate.
                        var percent = (decimal)100;
                        var maxValueRule2 = auto_refund.GetRuleByName("minValueRule");
                        if (maxValueRule2 != null)
                        {
                            var maxValue = Convert.ToDecimal(maxValueRule2.Value);
                            if (percent < maxValue) percent = maxValue;
                        }

                        var minValueRule2 = auto_refund.GetRuleByName("maxValueRule");
                        if (minValueRule2 != null)
                        {
                            var minValue = Convert.ToDecimal(minValueRule2.Value);
                            if (percent > minValue) percent = minValue;
                        }

                        var complexValue = new ComplexValue();
                        var fieldList = auto_refund.GetFieldList();

                        var f1 = fieldList.Find(f => f.Id == "support_auto_refund_rate") as SingleCheckField;
                        if (f1 != null)
                        {
                            complexValue.SetSingleCheckFieldValue(f1.Id, new Value("1"));
                        }
                        var f2 = fieldList.Find(f => f.Id == "auto_refund_rate") as InputField;
                        if (f2 != null)
                        {
                            var minValueRule = f2.GetRuleByName("minValueRule");
                            if (minValueRule != null)
                            {
                                var minValue = Convert.ToDecimal(minValueRule.Value);
                                if (percent < minValue) percent = minValue;
                            }

                            var maxValueRule = f2.GetRuleByName("maxValueRule");
                            if (maxValueRule != null)
                            {
                                var maxValue = Convert.ToDecimal(maxValueRule.Value);
                                if (percent > maxValue) percent = maxValue;
                            }

                            complexValue.SetInputFieldValue(f2.Id, percent.ToString());
                        }

                        complexField.SetComplexValue(complexValue);
                    }
                }


            }

            if (fieldDictionary.ContainsKey("location"))
            {
                // location fills prov from LocationState and city from LocationCity. Each is set
                // only when the schema's location field declares that sub-field.
                var location = fieldDictionary["location"] as ComplexField;
                removeKeyIds.Add("location");
                var complexField = new ComplexField()
                {
                    Id = location.Id,
                    Name = location.Name,
                };
                schemaList.Add(complexField);

                var complexValue = new ComplexValue();
                var fieldList = location.GetFieldList();

                var prov = fieldList.Find(f => f.Id == "prov") as InputField;
                if (prov != null)
                {
                    complexValue.SetInputFieldValue(prov.Id, request.LocationState);
                }

                var city = fieldList.Find(f => f.Id == "city") as InputField;
                if (city != null)
                {
                    complexValue.SetInputFieldValue(city.Id, request.LocationCity);
                }

                complexField.SetComplexValue(complexValue);
            }

            if (fieldDictionary.ContainsKey("after_sale_id"))//售后服务
            {
                var fields = fieldDictionary["after_sale_id"] as InputField;
                removeKeyIds.Add("after_sale_id");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                // The after-sale id is sent as a whole number produced by DataConvert.ToLong.
                var afterSaleId = DataConvert.ToLong(request.AfterSaleId);
                inputField.Value = afterSaleId.ToString();
            }

            if (fieldDictionary.ContainsKey("has_warranty"))
            {
                var has_warranty = fieldDictionary["has_warranty"] as SingleCheckField;
                removeKeyIds.Add("has_warranty");
                var singleCheckField = new SingleCheckField()
                {
                    Id = has_warranty.Id,
                    Name = has_warranty.Name,
                };
                schemaList.Add(singleCheckField);

                // This flag and the three that follow map a DataConvert.ToBoolean result to the
                // option text "true" or "false". How DataConvert treats empty or unrecognized text
                // decides which option a missing value gets.
                var has_promise_val = DataConvert.ToBoolean(request.HasWarranty);
                bool bb1 = has_promise_val;
                if (bb1)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }

            if (fieldDictionary.ContainsKey("has_invoice"))
            {
                var has_invoice = fieldDictionary["has_invoice"] as SingleCheckField;
                removeKeyIds.Add("has_invoice");
                var singleCheckField = new SingleCheckField()
                {
                    Id = has_invoice.Id,
                    Name = has_invoice.Name,
                };
                schemaList.Add(singleCheckField);

                // The invoice option follows the request's HasInvoice flag.
                bool b1 = DataConvert.ToBoolean(request.HasInvoice);
                if (b1)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }

            if (fieldDictionary.ContainsKey("sell_promise"))
            {
                var sell_promise = fieldDictionary["sell_promise"] as SingleCheckField;
                removeKeyIds.Add("sell_promise");
                var singleCheckField = new SingleCheckField()
                {
                    Id = sell_promise.Id,
                    Name = sell_promise.Name,
                };
                schemaList.Add(singleCheckField);

                // The sell promise option follows the request's SellPromise flag.
                bool b3 = DataConvert.ToBoolean(request.SellPromise);
                if (b3)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }

            if (fieldDictionary.ContainsKey("has_showcase"))
            {
                var has_showcase = fieldDictionary["has_showcase"] as SingleCheckField;
                removeKeyIds.Add("has_showcase");
                var singleCheckField = new SingleCheckField()
                {
                    Id = has_showcase.Id,
                    Name = has_showcase.Name,
                };
                schemaList.Add(singleCheckField);

                // The showcase option follows the request's HasShowcase flag.
                bool b1 = DataConvert.ToBoolean(request.HasShowcase);
                if (b1)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }

            if (fieldDictionary.ContainsKey("outer_id"))//商家编码
            {
                //必须项
                var outer_id = fieldDictionary["outer_id"] as InputField;
                removeKeyIds.Add("outer_id");
                var inputField = new InputField()
                {
                    Id = outer_id.Id,
                    Name = outer_id.Name,
                };
                schemaList.Add(inputField);

                string outerId = request.OuterId;
                // A null OuterId is sent as an empty string, so the input always carries a value,
                // never none.
                if (string.IsNullOrEmpty(outerId)) outerId = "";

                inputField.Value = outerId;
            }

            if (fieldDictionary.ContainsKey("is_xinpin"))
            {
                var is_xinpin = fieldDictionary["is_xinpin"] as SingleCheckField;
                removeKeyIds.Add("is_xinpin");
                var singleCheckField = new SingleCheckField()
                {
                    Id = is_xinpin.Id,
                    Name = is_xinpin.Name,
                };
                schemaList.Add(singleCheckField);

                // The new-item option follows the request's IsXinpin flag, with the same true and
                // false mapping as the flags above.
                bool b5 = DataConvert.ToBoolean(request.IsXinpin);
                if (b5)
                {
                    singleCheckField.SetValue("true");
                }
                else
                {
                    singleCheckField.SetValue("false");
                }
            }




            if (fieldDictionary.ContainsKey("description"))//宝贝描述
            {
                //必须项
                removeKeyIds.Add("description");
                // description is the one field here whose handling depends on its schema type. A
                // simple input gets the raw Desc HTML; a compound field is split into category
                // modules plus a user module. For any other type nothing is sent, although the key
                // is still dropped.
                var description = fieldDictionary["description"];

                string content = request.Desc;

                if (description.Type == FieldTypeEnum.SimpleMode)
                {
                    var inputField = new InputField()
                    {
                        Id = description.Id,
                        Name = description.Name,
                    };
                    schemaList.Add(inputField);
                    inputField.Value = content;
                }
                else if(description.Type == FieldTypeEnum.CompoundMode)
                {

                    var complexField = description as ComplexField;
                    var complexField2 = new ComplexField()
                    {
                        Id = description.Id,
                        Name = description.Name,
                    };
                    schemaList.Add(complexField2);

                    var complexValue = new ComplexValue();

                    var fieldList = complexField.GetFieldList();
                    // The user-module list is taken out of the sub-field list, so the loop below
                    // sees only category modules. It is kept aside to receive the leftover HTML
                    // later.
                    var multiComplexField = fieldList.Find(p => p.Id == "desc_module_user_mods") as MultiComplexField;
                    fieldList.Remove(multiComplexField);

                    var pvs = new List<ComplexField>();
                    var pvsHasRequire = new List<ComplexField>();
                    // Every remaining sub-field is treated as a compound module whose
                    // cat_mod_content input carries its rules. Modules with a requiredRule of
                    // "true" go to pvsHasRequire and the rest to pvs, each list in schema order.
                    foreach (Field field in fieldList)
                    {
                        var fff = field;
                        var complexField2222 = fff as ComplexField;
                        var fdList = complexField2222.GetFieldList();
                        var inputF = fdList.Find(p => p.Id.Contains("cat_mod_content")) as InputField;
                        var r = inputF.GetRules().Find(p => p.Name == "requiredRule" && p.Value == "true");
                        if (r != null)
                        {
                            pvsHasRequire.Add(complexField2222);
                        }
                        else
                        {
                            pvs.Add(complexField2222);
                        }

                    }

                    string newDes = string.Empty;
                    // With no required module, the whole description goes to the user module and
                    // no category module is filled.
                    if (pvsHasRequire.Count == 0)
                    {
                        newDes = content;
                    }
                    else
                    {
                        // The pattern matches either a paragraph whose only tag is an image or a
                        // bare img tag, ignoring case and spanning lines. Each match, in document
                        // order, is moved out of content into the next free module, required
                        // modules first and then optional ones.
                        Regex r = new Regex(@"(?is)<p>[^>]*?<img[^>]*?>[^>]*?</p>|<img[^>]*?>");
                        var mcs = r.Matches(content);
                        // num is the order written to cat_mod_order. It starts at 1 and rises by
                        // one for each module filled. For example, three images with two required
                        // modules and one optional module fill the required modules with orders 1
                        // and 2 and the optional one with 3.
                        int num = 1;
                        foreach (Match item in mcs)
                        {
                            var img = item.Value;
                            ComplexField complexField3 = null;
                            if (pvsHasRequire.Count > 0)
                            {
                                complexField3 = pvsHasRequire[0];
                                pvsHasRequire.Remove(complexField3);
                            }
                            else if (pvs.Count > 0)
                            {
                                complexField3 = pvs[0];
                                pvs.Remove(complexField3);
                            }
                            // Once both module lists are used up, further image matches stay in
                            // content and end up in the user module.
                            if (complexField3 != null)
                            {
                                fieldList = complexField3.GetFieldList();
                                var inputFieldStr = fieldList.Find(p => p.Id.Contains("cat_mod_content")) as InputField;
                                var order = fieldList.Find(p => p.Id.Contains("cat_mod_order")) as InputField;
                                var complexValue3 = new ComplexValue();
                                // Replace removes every occurrence of the matched text, so a
                                // repeated image is taken out of content everywhere, even though
                                // only one module receives it.
                                content = content.Replace(img, "");
                                if (img.IndexOf("IMG", StringComparison.OrdinalIgnoreCase) < 0)
                                {
                                    img = "欢迎光临本店铺！";
                                }
                                complexValue3.SetInputFieldValue(inputFieldStr.Id, img);
                                complexValue3.SetInputFieldValue(order.Id, num.ToString());
                                num += 1;
                                complexValue.SetComplexFieldValue(complexField3.Id, complexValue3);
                            }
                        }
                        newDes = content;
                    }
                    // The leftover HTML is sent as a single user_mod entry only if it is non-empty
                    // and still contains "img" in any letter case. Text-only leftovers are not
                    // sent.
                    if (!string.IsNullOrEmpty(newDes) && newDes.IndexOf("img", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var cvs = new List<ComplexValue>();
                        var mod = new ComplexValue();
                        mod.SetInputFieldValue("desc_module_user_mod_name", "user_mod");
                        mod.SetInputFieldValue("desc_module_user_mod_content", newDes);

                        cvs.Add(mod);
                        complexValue.SetMultiComplexFieldValues(multiComplexField.Id, cvs);
                    }
                    // The compound value is attached last, after the category modules and any user
                    // module have been set on it.
                    complexField2.SetComplexValue(complexValue);

                }
            }


            if (fieldDictionary.ContainsKey("item_images"))//主图
            {
                var item_images = fieldDictionary["item_images"] as ComplexField;
                removeKeyIds.Add("item_images");
                var complexField = new ComplexField()
                {
                    Id = item_images.Id,
                    Name = item_images.Name,
                };
                schemaList.Add(complexField);

                var complexValue = new ComplexValue();

                var subFields = item_images.GetFieldList();

                long itemImgType = 262144L;
                var ItemImgList = GetItemImgList(spItem, itemImgType);

                // At most as many images are written as the schema has image sub-fields. With 7
                // stored images and 5 sub-fields, only item_image_0 to item_image_4 are set, in
                // list order.
                var length = (int)ItemImgList.Count;
                if (length > subFields.Count) length = subFields.Count;

                for (int i = 0; i < length; i++)
                {
                    var itemImgList = ItemImgList[i];
                    // The sub-field ids are built from the index, not read from subFields, so the
                    // schema's ids must follow the item_image_N pattern for the values to land.
                    complexValue.SetInputFieldValue("item_image_" + i, itemImgList.Url);
                }

                complexField.SetComplexValue(complexValue);
            }

            if (fieldDictionary.ContainsKey("wap_desc"))//无线描述
            {
                var wap_desc = fieldDictionary["wap_desc"] as ComplexField;
                removeKeyIds.Add("wap_desc");
                var complexField = new ComplexField()
                {
                    Id = wap_desc.Id,
                    Name = wap_desc.Name,
                };
                schemaList.Add(complexField);

                var wdescContent = string.Empty;
                // The wireless description comes from the item's stored content record, looked up
                // by spItem.Id, and is rewritten by GetNewWareless for the shop. With no record or
                // an empty description, wdescContent stays empty and, when the content sub-field
                // exists, an empty content list is sent.
                var taobaoWirelessDesc = _spItemContentDao.GetEntityByItemId(spItem.Id);
                if (taobaoWirelessDesc != null)
                {
                    if (!string.IsNullOrEmpty(taobaoWirelessDesc.WirelessDesc))
                    {
                        wdescContent = GetNewWareless(taobaoWirelessDesc.WirelessDesc, spItem.Shopid);
                    }
                }

                var complexValue = new ComplexValue();
                var fieldList = wap_desc.GetFieldList();
                var wapDescSummaryField = fieldList.Find(f => f.Id == "wap_desc_summary");
                var wapDescContentField = fieldList.Find(f => f.Id == "wap_desc_content");

                var summary = string.Empty;
                // With (?s), the greedy .* takes everything from the first shortDesc opening tag
                // to the last closing one. The summary is sent only when it is between 1 and 140
                // characters long; otherwise it is left out.
                var summaryRegex = new Regex(@"(?is)<shortDesc>(?<shortDesc>.*)</shortDesc>",
                    RegexOptions.Multiline | RegexOptions.Compiled);
                var summaryMatch = summaryRegex.Match(wdescContent);
                if (summaryMatch.Success)
                {
                    summary = summaryMatch.Groups["shortDesc"].Value;
                }

                if (summary.Length > 0 && summary.Length <= 140)
                {
                    if (wapDescSummaryField != null)
                    {
                        complexValue.SetInputFieldValue(wapDescSummaryField.Id, summary);
                    }
                }

                if (wapDescContentField != null)
                {
                    // Content entries are collected as all text segments first and then all
                    // images, each as a type plus content pair, skipping empty segments. Because
                    // the two passes are separate, a text that follows an image in the source
                    // still comes before it in the list.
                    List<ComplexValue> complexValueList = new List<ComplexValue>();
                    //画图描述
                    var textRegex = new Regex(@"(?is)<txt[^>]*>(?<txt>.*?)</txt>",
                        RegexOptions.Multiline | RegexOptions.Compiled);
                    var matchCollection = textRegex.Matches(wdescContent);
                    foreach (Match textMatch in matchCollection)
                    {
                        string text = textMatch.Groups["txt"].Value;
                        if (!string.IsNullOrEmpty(text))
                        {
                            var textComplexValue = new ComplexValue();
                            textComplexValue.SetSingleCheckFieldValue("wap_desc_content_type",
                                new Value("text"));
                            textComplexValue.SetInputFieldValue("wap_desc_content_content", text);
                            complexValueList.Add(textComplexValue);
                        }
                    }

                    // An image entry's content is the text between the img opening tag and its
                    // closing tag, used as the picture address.
                    var imgRegex = new Regex(@"(?is)<img[^>]*>(?<imgUrl>.*?)</img>",
                        RegexOptions.Multiline | RegexOptions.Compiled);
                    var matchCollectionimg = imgRegex.Matches(wdescContent);
                    foreach (Match imgMatch in matchCollectionimg)
                    {
                        string picUrl = imgMatch.Groups["imgUrl"].Value;
                        if (!string.IsNullOrEmpty(picUrl))
                        {
                            var imageComplexValue = new ComplexValue();
                            imageComplexValue.SetSingleCheckFieldValue("wap_desc_content_type",
                                new Value("image"));
                            imageComplexValue.SetInputFieldValue("wap_desc_content_content",
                                picUrl);
                            complexValueList.Add(imageComplexValue);
                        }
                    }
                    complexValue.SetMultiComplexFieldValues(wapDescContentField.Id, complexValueList);
                }
                complexField.SetComplexValue(complexValue);
            }


            if (fieldDictionary.ContainsKey("vertical_image"))//竖版主图
            {
                var vertical_image = fieldDictionary["vertical_image"] as InputField;
                removeKeyIds.Add("vertical_image");
                var inputField = new InputField()
                {
                    Id = vertical_image.Id,
                    Name = vertical_image.Name,
                };
                schemaList.Add(inputField);

                // The vertical image is produced by MovePictureToTaobao.Move from pic with the
                // arguments shown. When the result is empty, the field is still sent, only without
                // a value.
                var reuslt = MovePictureToTaobao.Move(pic, 262144L, spItem.Shopid, 800, 1200);
                if (!string.IsNullOrEmpty(reuslt))
                {
                    inputField.Value = reuslt;
                }
            }

            if (fieldDictionary.ContainsKey("item_size_weight"))//体积重量
            {
                var item_size_weight = fieldDictionary["item_size_weight"] as ComplexField;
                removeKeyIds.Add("item_size_weight");
                var complexField = new ComplexField()
                {
                    Id = item_size_weight.Id,
                    Name = item_size_weight.Name,
                };
                schemaList.Add(complexField);

                var complexValue = new ComplexValue();
                var fieldList = item_size_weight.GetFieldList();

                var f1 = fieldList.Find(f => f.Id == "item_size") as InputField;
                if (f1 != null)
                {
                    var tj = request.ItemSize;
                    if (!string.IsNullOrEmpty(tj))
                    {
                        // Text already containing "bulk:" is sent unchanged; otherwise it is
                        // normalized and prefixed. "05" has no dot and starts with 0, so it
                        // becomes "bulk:0.05". "12.50" parses to 12.5 and becomes "bulk:12.5". If
                        // the double prints in exponent form, the original text is used after the
                        // prefix. A null or empty ItemSize is sent as it is.
                        if (tj.IndexOf("bulk:") < 0)
                        {
                            var dtj = DataConvert.ToDouble(tj);
                            if (!tj.Contains(".") && tj.IndexOf("0") == 0)
                            {
                                tj = "0." + tj;
                            }
                            else
                            {
                                tj = dtj.ToString();
                                if (tj.Contains("E") || tj.Contains("e"))
                                    tj = request.ItemSize;
                            }

                            tj = "bulk:" + tj;
                        }
                    }
                    complexValue.SetInputFieldValue(f1.Id, tj);
                }

                var f2 = fieldList.Find(f => f.Id == "item_weight") as InputField;
                if (f2 != null)
                {
                    var zl = Convert.ToDouble(request.ItemWeight);
                    complexValue.SetInputFieldValue(f2.Id, zl.ToString());
                }

                complexField.SetComplexValue(complexValue);
            }

            if (fieldDictionary.ContainsKey("valid_thru"))
            {
                var valid_thru = fieldDictionary["valid_thru"] as SingleCheckField;
                removeKeyIds.Add("valid_thru");
                var singleCheckField = new SingleCheckField()
                {
                    Id = valid_thru.Id,
                    Name = valid_thru.Name,
                };
                schemaList.Add(singleCheckField);

                long days = DataConvert.ToLong(request.ValidThru);
                // Only 7 and 14 pass through. Anything else, including 0 from a value that cannot
                // be parsed, is sent as 7.
                if (days != 7 && days != 14)
                    days = 7;
                singleCheckField.SetValue(days.ToString());
            }

            if (fieldDictionary.ContainsKey("item_extend_structure_delivery_post"))
            {
                var item_extend_structure_delivery_post =
                    fieldDictionary["item_extend_structure_delivery_post"] as ComplexField;
                removeKeyIds.Add("item_extend_structure_delivery_post");
                var complexField = new ComplexField()
                {
                    Id = item_extend_structure_delivery_post.Id,
                    Name = item_extend_structure_delivery_post.Name,
                };
                schemaList.Add(complexField);

                var complexValue = new ComplexValue();
                var fieldList = item_extend_structure_delivery_post.GetFieldList();

                // Both sub-fields are located by fixed ids and set to "0". They are found as plain
                // fields, without a check on their type.
                var f1 = fieldList.Find(f => f.Id == "field-1311");
                if (f1 != null)
                {
                    complexValue.SetInputFieldValue(f1.Id, "0");
                }

                var f2 = fieldList.Find(f => f.Id == "field-1310");
                if (f2 != null)
                {
                    complexValue.SetInputFieldValue(f2.Id, "0");
                }

                complexField.SetComplexValue(complexValue);
            }

            if (fieldDictionary.ContainsKey("diaopai_pic"))//佩戴展示图
            {
                var keyword = fieldDictionary["diaopai_pic"] as InputField;
                removeKeyIds.Add("diaopai_pic");
                // The display image field is sent with its id and name only, without a value.
                var inputField = new InputField()
                {
                    Id = keyword.Id,
                    Name = keyword.Name,
                };
                schemaList.Add(inputField);
            }


            if (fieldDictionary.ContainsKey("is_taobao"))//发布天猫标识
            {
                var is_taobao = fieldDictionary["is_taobao"] as SingleCheckField;
                removeKeyIds.Add("is_taobao");
                var singleCheckField = new SingleCheckField()
                {
                    Id = is_taobao.Id,
                    Name = is_taobao.Name,
                };
                schemaList.Add(singleCheckField);

                // The option is fixed to "true" regardless of the request.
                singleCheckField.SetValue("true");
            }

            if (fieldDictionary.ContainsKey("service_version"))//服务版本
            {
                var service_version = fieldDictionary["service_version"] as InputField;
                removeKeyIds.Add("service_version");
                var inputField = new InputField()
                {
                    Id = service_version.Id,
                    Name = service_version.Name,
                };
                schemaList.Add(inputField);

                // The service version is a fixed literal, not taken from the request.
                inputField.Value = "11100";
            }

            if (fieldDictionary.ContainsKey("size_measure_image"))//尺码图片
            {
                var size_measure_image = fieldDictionary["size_measure_image"] as SingleCheckField;
                removeKeyIds.Add("size_measure_image");
                var singleCheckField = new SingleCheckField()
                {
                    Id = size_measure_image.Id,
                    Name = size_measure_image.Name,
                };
                schemaList.Add(singleCheckField);
                // The first option the schema lists is selected, whatever it is. With no options,
                // the field is sent without a value.
                List<Option> optionsShow = size_measure_image.GetOptions();
                if ((optionsShow != null) && (optionsShow.Count > 0))
                {
                    Option op = optionsShow[0];
                    singleCheckField.SetValue(op.Value);
                }
            }

            if (fieldDictionary.ContainsKey("seller_cids"))//店铺类目
            {
                // The key is dropped from the generic pass even when the request has no shop
                // categories; in that case the field is not sent at all.
                removeKeyIds.Add("seller_cids");

                if (!string.IsNullOrEmpty(request.SellerCids))
                {
                    string[] sids = request.SellerCids.Split(',');
                    if (sids.Length > 0)
                    {
                        var seller = fieldDictionary["seller_cids"] as MultiCheckField;

                        var mulField = new MultiCheckField()
                        {
                            Id = seller.Id,
                            Name = seller.Name,
                        };

                        schemaList.Add(mulField);

                        List<Value> values = new List<Value>();
                        var options = seller.GetOptions();
                        Option o = null;
                        // Only ids that match one of the schema's option values are kept, in
                        // request order. For "12,34,99" with options 12 and 34, the field gets 12
                        // and 34. Ids are compared exactly as given, so surrounding spaces would
                        // prevent a match.
                        foreach (var sellCid in sids)
                        {
                            o = options.Find(p => p.Value == sellCid);
                            if (o != null)
                            {
                                values.Add(new Value(sellCid));
                            }
                        }

                        mulField.SetValues(values);
                    }
                }
            }


            //--------------食品专区属性-------------------------
            if (fieldDictionary.ContainsKey("food_security.product_date"))
            {
                var fields = fieldDictionary["food_security.product_date"] as ComplexField;
                removeKeyIds.Add("food_security.product_date");
                var complexField = new ComplexField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(complexField);


                var complexValue = new ComplexValue();
                var fieldList = fields.GetFieldList();

                // The production date range start and end come straight from the request, each
                // only if the schema declares that sub-field.
                var f1 = fieldList.Find(f => f.Id == "food_security.product_date_start") as InputField;
                if (f1 != null)
                {
                    complexValue.SetInputFieldValue(f1.Id, request.FoodSecurityProductDateStart);
                }

                var f2 = fieldList.Find(f => f.Id == "food_security.product_date_end") as InputField;
                if (f2 != null)
                {
                    complexValue.SetInputFieldValue(f2.Id, request.FoodSecurityProductDateEnd);
                }

                complexField.SetComplexValue(complexValue);
            }

            if (fieldDictionary.ContainsKey("food_security.stock_date"))
            {
                var fields = fieldDictionary["food_security.stock_date"] as ComplexField;
                removeKeyIds.Add("food_security.stock_date");
                var complexField = new ComplexField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(complexField);


                var complexValue = new ComplexValue();
                var fieldList = fields.GetFieldList();

                // The stock date range is filled the same way from the request's stock date start
                // and end.
                var f1 = fieldList.Find(f => f.Id == "food_security.stock_date_start") as InputField;
                if (f1 != null)
                {
                    complexValue.SetInputFieldValue(f1.Id, request.FoodSecurityStockDateStart);
                }

                var f2 = fieldList.Find(f => f.Id == "food_security.stock_date_end") as InputField;
                if (f2 != null)
                {
                    complexValue.SetInputFieldValue(f2.Id, request.FoodSecurityStockDateEnd);
                }

                complexField.SetComplexValue(complexValue);
            }

            if (fieldDictionary.ContainsKey("food_security.supplier"))//供货商
            {
                // This input and the food-safety inputs after it copy the matching request text
                // as-is, without checking it against the schema's rules.
                var fields = fieldDictionary["food_security.supplier"] as InputField;
                removeKeyIds.Add("food_security.supplier");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecuritySupplier;
            }

            if (fieldDictionary.ContainsKey("food_security.contact"))//联系方式
            {
                var fields = fieldDictionary["food_security.contact"] as InputField;
                removeKeyIds.Add("food_security.contact");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityContact;
            }

            if (fieldDictionary.ContainsKey("food_security.factory"))//厂商名称
            {
                var fields = fieldDictionary["food_security.factory"] as InputField;
                removeKeyIds.Add("food_security.factory");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityFactory;
            }


            if (fieldDictionary.ContainsKey("food_security.factory_site"))//厂商地址  
            {
                var fields = fieldDictionary["food_security.factory_site"] as InputField;
                removeKeyIds.Add("food_security.factory_site");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityFactorySite;
            }

            if (fieldDictionary.ContainsKey("food_security.period"))//保质期(天)
            {
                var fields = fieldDictionary["food_security.period"] as InputField;
                removeKeyIds.Add("food_security.period");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityPeriod;
            }


            if (fieldDictionary.ContainsKey("food_security.prd_license_no"))//厂商生产许可证号
            {
                var fields = fieldDictionary["food_security.prd_license_no"] as InputField;
                removeKeyIds.Add("food_security.prd_license_no");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityPrdLicenseNo;
            }

            if (fieldDictionary.ContainsKey("food_security.design_code"))//厂商标准号企业标号
            {
                var fields = fieldDictionary["food_security.design_code"] as InputField;
                removeKeyIds.Add("food_security.design_code");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityDesignCode;
            }

            if (fieldDictionary.ContainsKey("food_security.mix"))//配料表 
            {
                var fields = fieldDictionary["food_security.mix"] as InputField;
                removeKeyIds.Add("food_security.mix");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityMix;
            }

            if (fieldDictionary.ContainsKey("food_security.plan_storage"))//储藏方法
            {
                var fields = fieldDictionary["food_security.plan_storage"] as InputField;
                removeKeyIds.Add("food_security.plan_storage");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityPlanStorage;
            }

            if (fieldDictionary.ContainsKey("food_security.food_additive"))//食品添加剂
            {
                var fields = fieldDictionary["food_security.food_additive"] as InputField;
                removeKeyIds.Add("food_security.food_additive");
                var inputField = new InputField()
                {
                    Id = fields.Id,
                    Name = fields.Name,
                };
                schemaList.Add(inputField);

                inputField.Value = request.FoodSecurityFoodAdditive;
            }

            //-----------------------------------------
            if (fieldDictionary.ContainsKey("item_attach_images"))
            {
                var item_attach_images = fieldDictionary["item_attach_images"] as ComplexField;
                removeKeyIds.Add("item_attach_images");
                var complexField = new ComplexField()
                {
                    Id = item_attach_images.Id,
                    Name = item_attach_images.Name,
                };
                schemaList.Add(complexField);

                Dictionary<string, string> dicFileNameAndValue = new Dictionary<string, string>();
                // AttachImages is a semicolon-separated list of name,path pairs that is split
                // here.
                var attachImages = spItem.AttachImages.Split(';');
                foreach (var attachImage in attachImages)
                {
                    var att = attachImage.Split(',');
                    // Only entries with exactly one comma are kept. A repeated name keeps its last
                    // path, so "a,x.jpg;a,y.jpg" maps a to y.jpg.
                    if (att.Length == 2)
                    {
                        if (!dicFileNameAndValue.ContainsKey(att[0]))
                        {
                            dicFileNameAndValue.Add(att[0], att[1]);
                        }
                        else
                        {
                            dicFileNameAndValue[att[0]] = att[1];
                        }
                    }
                }

                var complexValue = new ComplexValue();
                var fieldList = item_attach_images.GetFieldList();
                foreach (var field in fieldList)
                {
                    // A sub-field is filled only when its id equals a stored name. The stored path
                    // is joined to the application directory, the picture is moved through
                    // MovePictureToTaobao for the shop, and the returned address becomes the
                    // value.
                    if (dicFileNameAndValue.ContainsKey(field.Id))
                    {
                        var url = MovePictureToTaobao.Move(CommonUtil.AppConfig.CurrentDomainDirectory + dicFileNameAndValue[field.Id],
                        262144L, spItem.Shopid);
                        complexValue.SetInputFieldValue(field.Id, url);
                    }
                }

                complexField.SetComplexValue(complexValue);
            }


            // Handled keys are removed now, so the generic pass below sees only fields not yet
            // filled. Keys that a branch or helper listed but the schema lacks are skipped by the
            // ContainsKey check.
            foreach (var p in removeKeyIds)
            {
                var id = p;
                if (fieldDictionary.ContainsKey(id))
                {
                    fieldDictionary.Remove(id);
                }
            }

            // The list is cleared and reused to collect the keys that the generic pass handles.
            removeKeyIds.Clear();

            //处理剩余属性字段

            foreach (var p in fieldDictionary.Keys)
            {
                var id = p;
                // Property keys carry a prop_ prefix, so "prop_20000" is looked up in dic as
                // "20000". Keys without the prefix are looked up unchanged.
                var pid = id.Replace("prop_", "");
                var f = fieldDictionary[id];

                if (dic.ContainsKey(pid))
                {
                    // The key is marked as handled as soon as dic has values for it, even if none
                    // of those values matches an option and nothing is sent.
                    removeKeyIds.Add(id);

                    if (f.Type == FieldTypeEnum.SingleCheck)//单选框
                    {
                        var singleCheckField = f as SingleCheckField;
                        // A single choice is sent only when the first value equals an option
                        // value. For example, a first value of 3 with options 1, 2 and 3 selects
                        // 3, while a value of 4 sends nothing.
                        var value = dic[pid][0];
                        var options = singleCheckField.GetOptions();
                        var option = options.Find(p1 => p1.Value == value);
                        if (option != null)
                        {
                            var arg = new SingleCheckField()
                            {
                                Id = singleCheckField.Id,
                                Name = singleCheckField.Name,
                            };
                            arg.SetValue(value);
                            schemaList.Add(arg);
                        }
                    }
                    else if (f.Type == FieldTypeEnum.Multi)
                    {
                        var multiCheckField = f as MultiCheckField;

                        var arg = new MultiCheckField()
                        {
                            Id = f.Id,
                            Name = f.Name,
                        };

                        var tv = new List<Value>();
                        var options = multiCheckField.GetOptions();
                        // Every request value that matches an option is kept and the rest are
                        // dropped. The field is sent even if no value matched, in which case its
                        // value list is empty.
                        foreach (var data in dic[pid])
                        {
                            var option = options.Find(p1 => p1.Value == data);
                            if (option != null)
                            {
                                tv.Add(new Value(data));
                            }
                        }
                        arg.SetValues(tv);
                        schemaList.Add(arg);
                    }
                    else if (f.Type == FieldTypeEnum.SimpleMode)
                    {
                        // A simple input takes the first value without any check against the
                        // schema's rules.
                        var diy_Value = dic[pid][0];
                        schemaList.Add(new InputField()
                        {
                            Id = f.Id,
                            Name = f.Name,
                            Value = diy_Value,
                        });
                    }
                }
                else
                {
                    // A single-choice field with no request value but exactly one option is filled
                    // with that option. Fields with more options stay unfilled and show up in the
                    // leftover log below.
                    if (f.Type == FieldTypeEnum.SingleCheck)
                    {
                        var singleCheckField = f as SingleCheckField;
                        var options = singleCheckField.GetOptions();
                        if (options.Count == 1)
                        {
                            removeKeyIds.Add(id);
                            var arg = new SingleCheckField()
                            {
                                Id = singleCheckField.Id,
                                Name = singleCheckField.Name,
                            };
                            arg.SetValue(options[0].Value);
                            schemaList.Add(arg);
                        }
                    }
                }
            }



            // Removal happens after the loop because removing entries from the dictionary while
            // enumerating its Keys would invalidate the enumeration.
            foreach (var p in removeKeyIds)
            {
                var id = p;
                if (fieldDictionary.ContainsKey(id))
                {
                    fieldDictionary.Remove(id);
                }
            }


            // left lists each key that no branch handled, each followed by a comma, for example
            // "a,b,". It is logged with the category, product and item ids to show which schema
            // fields were not filled.
            var left = "";
            foreach (var p in fieldDictionary.Keys)
            {
                left = left + p + ",";
            }

            Renrafen.CommonUtil.Log.WriteLog("cid:" + request.Cid + " ,product_id:" + spItem.Productid + ",num_iid=" + request.NumIid + ",剩下如下字段未处理" + left);

            // The update reuses the three identifiers from the schema request. XmlData is the
            // serialized schemaList, so only the fields added above are sent.
            var taobaoRequest = new TmallItemSchemaUpdateRequest()
            {
                ItemId = request.NumIid,
                ProductId = request.ProductId,
                CategoryId = request.Cid,
                XmlData = SchemaWriter.WriteParamXmlString(schemaList),
            };

            var response = ToolServer.Taobao.Item.TmallItemSchemaUpdate(taobaoRequest, spItem.Shopid);

            // When the response is null, neither branch runs and umRet is returned as constructed,
            // with no error message set.
            if (response != null)
            {
                if (!response.IsError)
                {
                    umRet.IsOk = true;
                }
                else
                {
                    umRet.IsOk = false;
                    umRet.ErrorMessage = response.SubErrMsg;
                    // On failure, the sub-error text goes to the caller and the full response body
                    // goes to the log.
                    Log.WriteLog(response.Body);
                }
            }


            return umRet;
        }

    }
}
