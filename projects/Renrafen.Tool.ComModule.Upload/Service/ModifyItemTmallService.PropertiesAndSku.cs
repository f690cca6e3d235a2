/*
 * Fills a Taobao ItemUpdateRequest with an item's property and SKU data read from local tables.
 * SetPorperty calls GetPropertiesInfo to sort the item's stored properties into plain values,
 * input property ids and texts, sale-property aliases and picture urls, then joins each list into
 * the request's delimited fields. Input properties under a non-sale parent are merged per parent
 * and expanded by the recursive GetKeyAndFullValue. That method walks up the category's property
 * tree and caches each category's value table in _dicPropertyValue. SetSku does the same for SKU
 * rows, keeping one comma-separated position per row across every SKU field.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Top.Api.Domain;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    partial class ModifyItemTmallService : TaobaoService
    {
        #region --- 发布 ---

        /// <summary>
        /// The picture map and the full alias string come back through out parameters. An empty
        /// list sets its request field to an empty string, which replaces anything set there
        /// before. Props and PropertyAlias are joined with ';', while InputPids and InputStr are
        /// joined with ','; for example, props ["a","b"] become "a;b".
        /// </summary>
        private void SetPorperty(Sp_item spItem, Top.Api.Request.ItemUpdateRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias)
        {
            List<string> lstProps = new List<string>();
            List<string> lstInputPids = new List<string>();
            List<string> lstInputStr = new List<string>();
            List<string> lstPropertyAlias = new List<string>();

            dicProValueAndUrl = new Dictionary<string, string>();

            GetPropertiesInfo(
                spItem,
                ref lstProps,
                ref lstInputPids,
                ref lstInputStr,
                ref lstPropertyAlias,
                ref dicProValueAndUrl);

            if (lstProps.Count > 0)
            {
                request.Props = string.Join(";", lstProps.ToArray());
            }
            else
            {
                request.Props = string.Empty;
            }

            if (lstInputPids.Count > 0)
            {
                request.InputPids = string.Join(",", lstInputPids.ToArray());
            }
            else
            {
                request.InputPids = string.Empty;
            }

            if (lstInputStr.Count > 0)
            {
                for (int i = 0; i < lstInputStr.Count; i++)
                {
                    // Commas inside an input text become full-width commas. This keeps the ','
                    // separator in InputStr unambiguous, so the string splits into exactly one
                    // text per entry of InputPids.
                    lstInputStr[i] = lstInputStr[i].Replace(',', '，');
                }
                request.InputStr = string.Join(",", lstInputStr.ToArray());
            }
            else
            {
                request.InputStr = string.Empty;
            }

            propertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    // A ';' inside one alias becomes the full-width form, so the joined string
                    // splits back into the same alias entries.
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace(';', '；');
                }
                propertyAlias = string.Join(";", lstPropertyAlias.ToArray());
                // An alias string of 512 characters or more is not set on the request, but it is
                // still returned through propertyAlias.
                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }
        }

        /// <summary>
        /// 获取宝贝属性
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="lstProps"></param>
        /// <param name="lstInputPids"></param>
        /// <param name="lstInputStr"></param>
        /// <param name="lstPropertyAlias"></param>
        /// <param name="dicProValueAndUrl"></param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids, ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl)
        {
            // If the item has no property list (null), every output is left untouched. The order
            // of the list matters: a sale property must come before its input child, or the child
            // is not recorded as an alias.
            IList<Sp_property> lstProperty = _spPropertyDao.GetList(sp_Item.Id);
            if (lstProperty != null)
            {
                List<int> lstSellProId = new List<int>();//销售属性属性Id
                int sellProId = 0;//销售属性属性Id
                int valueType = 0;
                int parentId = 0;
                string propertyValue = string.Empty;
                string parentPropertyValue = string.Empty;
                string key = string.Empty;
                Dictionary<string, string> dicParentProValueAndInput = new Dictionary<string, string>();
                bool ifNeedEndWithValue;
                foreach (Sp_property prop in lstProperty)
                {
                    // Null entries are skipped. An entry without a SysProperty is treated as
                    // custom: a non-empty Value goes straight into Props, and its picture url is
                    // kept under that value, with the first url winning when values repeat.
                    if (prop == null || prop.SysProperty == null)
                    {
                        if (prop != null)//自定义属性
                        {
                            if (!string.IsNullOrEmpty(prop.Value))
                            {
                                lstProps.Add(prop.Value);
                                if (!string.IsNullOrEmpty(prop.PicUrl))
                                {
                                    if (!dicProValueAndUrl.ContainsKey(prop.Value))
                                    {
                                        dicProValueAndUrl.Add(prop.Value, prop.PicUrl);
                                    }
                                }
                            }
                        }
                        continue;
                    }

                    // Sale property ids are remembered so that later Valuetype 2 entries whose
                    // parent is one of them become aliases rather than input properties.
                    if (prop.SysProperty.Issellpro)//是销售属性，记录销售属性Id以便记录属性别名
                    {
                        sellProId = prop.Propertyid;
                        if (!lstSellProId.Contains(sellProId))
                        {
                            lstSellProId.Add(sellProId);
                        }
                    }
                    valueType = prop.SysProperty.Valuetype;
                    propertyValue = prop.Value;
                    // Valuetype below 2: the stored value goes into Props unchanged, and the same
                    // first-wins picture rule applies.
                    if (prop.SysProperty.Valuetype < 2)//关键属性/销售属性
                    {
                        lstProps.Add(propertyValue);//获取值Id
                        if (!string.IsNullOrEmpty(prop.PicUrl))
                        {
                            if (!dicProValueAndUrl.ContainsKey(prop.Value))
                            {
                                dicProValueAndUrl.Add(prop.Value, prop.PicUrl);
                            }
                        }
                    }
                    else if (prop.SysProperty.Valuetype == 2)//输入销售属性/输入非销售属性
                    {
                        parentId = prop.SysProperty.Parentid;
                        parentPropertyValue = prop.SysProperty.Parentpropertyvalue;
                        // Alias entries take the form "parent value:input value"; for example,
                        // parent "12:34" with input X gives "12:34:X".
                        if (lstSellProId.Contains(parentId))//父属性为销售属性时
                        {
                            lstPropertyAlias.Add(parentPropertyValue + ":" + propertyValue);//记录输入销售属性和父销售属性值别名
                        }
                        else
                        {
                            key = prop.SysProperty.Keys;
                            // A parent value that is empty or "0" marks a root input property. It
                            // is kept only when its Keys is non-empty, and then its id and text
                            // are added together so the two lists stay aligned.
                            if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")//根属性
                            {
                                if (!string.IsNullOrEmpty(key))
                                {
                                    lstInputPids.Add(key);
                                    lstInputStr.Add(propertyValue);
                                }
                            }
                            else//输入销售属性
                            {
                                // Input properties under the same non-sale parent are merged into
                                // one string keyed by the parent value. If the parent value
                                // contains this property's Keys followed by ':', the bare value is
                                // used and later values are put in front. Otherwise "Name;value"
                                // is used and later pairs are appended; for example, A with 1 and
                                // then B with 2 gives "A;1;B;2". Semicolons in a value become
                                // full-width only when merging into an existing entry.
                                ifNeedEndWithValue = parentPropertyValue.IndexOf(key + ":") >= 0;
                                if (dicParentProValueAndInput.ContainsKey(parentPropertyValue))
                                {
                                    if (ifNeedEndWithValue)
                                    {
                                        dicParentProValueAndInput[parentPropertyValue] = propertyValue.Replace(";", "；") + ";" + dicParentProValueAndInput[parentPropertyValue];//合并属性
                                    }
                                    else
                                    {
                                        dicParentProValueAndInput[parentPropertyValue] = dicParentProValueAndInput[parentPropertyValue] + ";" + prop.Name + ";" + propertyValue.Replace(";", "；");//合并属性
                                    }
                                }
                                else
                                {
                                    if (ifNeedEndWithValue)
                                    {
                                        dicParentProValueAndInput[parentPropertyValue] = propertyValue;
                                    }
                                    else
                                    {
                                        dicParentProValueAndInput[parentPropertyValue] = prop.Name + ";" + propertyValue;
                                    }
                                }
                            }
                        }
                    }
                    else if (prop.SysProperty.Valuetype == 3)//图片型
                    {
                        // A picture-type entry stores its value as the url for the parent property
                        // value. It overwrites any url already kept for that key, unlike the
                        // first-wins rule above. Valuetype values above 3 are ignored.
                        parentPropertyValue = prop.SysProperty.Parentpropertyvalue;
                        dicProValueAndUrl[parentPropertyValue] = propertyValue;
                    }
                }

                // Each merged parent becomes one input property. The key is the text before the
                // first ':' of the parent value, so "12:34" gives "12"; if there is no ':' or it
                // is at position 0, the whole text is kept.
                foreach (KeyValuePair<string, string> item in dicParentProValueAndInput)
                {
                    if (item.Key.IndexOf(':') > 0)
                    {
                        key = item.Key.Remove(item.Key.IndexOf(':'));
                    }
                    else
                    {
                        key = item.Key;
                    }
                    propertyValue = item.Value;

                    // GetKeyAndFullValue may replace both key and value with an ancestor's Keys
                    // and the full path text. If a lookup fails, both stay as set just above.
                    GetKeyAndFullValue(sp_Item.Id, ref key, ref propertyValue, item.Key);

                    lstInputPids.Add(key);
                    lstInputStr.Add(propertyValue);
                }
            }
        }

        /// <summary>
        /// Looks up the item's category id on every call, then starts the upward walk with isFirst
        /// set, because the first level is handled differently from the higher ones.
        /// </summary>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            int sortId = _spSysSortDao.GetEntityByItemId(itemId).Syssortid;
            GetKeyAndFullValue(true, sortId, parentPropertyValue, ref key, ref value);
        }

        /// <summary>
        /// Finds a property's value row in a category. The category's whole value table is loaded
        /// once and kept in _dicPropertyValue, including a null result, so a category that returned
        /// no table is not queried again. Returns null when the table is null or no row matches the
        /// propertyId and value. When several rows match, the first one is used.
        /// </summary>
        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            DataTable dtPropertyValue = null;
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dtPropertyValue = _dicPropertyValue[sortId];
            }
            else
            {
                dtPropertyValue = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dtPropertyValue;
            }
            if (dtPropertyValue == null)
            {
                return null;
            }
            // The value is passed through DbUtil.OerateSpecialChar before it is placed inside the
            // quoted filter expression.
            DataRow[] dr = dtPropertyValue.Select("propertyId=" + propertyId + " and value='" + Renrafen.CommonUtil.DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (dr.Length > 0)
            {
                return Sys_sysPropertyValue.TransDataRowToEntityList(dtPropertyValue, dr[0])[0];
            }
            return null;
        }

        /// <summary>
        /// 得到值的Key和完整Value
        /// </summary>
        /// <param name="isFirst">是否是第一次获取值</param>
        /// <param name="sortId">产品类目</param>
        /// <param name="parentPropertyValue">父属性别名</param>
        /// <param name="key"></param>
        /// <param name="value">值的完整值</param>
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {
            // Resolves the property that owns parentPropertyValue in this category. If the
            // property or its value row cannot be found, the walk stops and key and value keep
            // what the previous level set.
            int propertyId = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);

            Sys_sysProperty property = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyById(propertyId);
            if (property == null)
            {
                return;
            }
            Sys_sysPropertyValue propertyValue = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);
            if (propertyValue == null)
            {
                return;
            }
            // key is overwritten at every level that resolves, so after the walk it holds the Keys
            // of the highest property reached. parentPropertyValue then moves one level up for the
            // next call.
            key = property.Keys;
            parentPropertyValue = property.Parentpropertyvalue;
            // At the first level, only the property name is prefixed, and only when that property
            // has a parent of its own. The walk always continues for at least one more level.
            if (isFirst)
            {
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")//输入非销售父属性
                {
                    value = property.Name + ";" + value;
                }
                GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
            }
            else
            {
                // At a higher level, a root property prefixes its value row's name and the walk
                // ends. Otherwise both the property name and the value name are prefixed and the
                // walk goes up again. For example, merged text "A;1" under a non-root property P
                // becomes "P;A;1"; if the next level is a root whose matching value row is named
                // V, the result is "V;P;A;1".
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")//根属性
                {
                    value = propertyValue.Name + ";" + value;
                }
                else//输入销售属性
                {
                    value = property.Name + ";" + propertyValue.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }

        #region ---sku数据---

        /// <summary>
        /// 设置sku数据
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetSku(Sp_item spItem, Top.Api.Request.ItemUpdateRequest request, Sp_uploadTaskDetail uploadTaskDetail)
        {
            List<string> lstSkuProperties = new List<string>();
            List<string> lstSkuPrices = new List<string>();
            List<string> lstQuantities = new List<string>();
            List<string> lstSkuOuterIds = new List<string>();
            List<string> lstSkuBarcode = new List<string>();
            List<string> lstHdHeight = new List<string>();

            IList<Sp_sellProperty> lstSellPro = _spSellPropertyDao.GetListByItemId(spItem.Id);
            if (lstSellPro != null)
            {
                string properties = string.Empty;
                Dictionary<int, string> dicProValueIdAndValue = new Dictionary<int, string>();
                foreach (Sp_sellProperty item in lstSellPro)
                {
                    // Each row's Sellproinfos is converted to the request's property form by the
                    // one-argument overload.
                    lstSkuProperties.Add(GetPropertiesBySellProInfos(item.Sellproinfos));
                    lstSkuPrices.Add(item.Price.ToString());
                    lstQuantities.Add(item.Nums.ToString());
                    lstSkuOuterIds.Add(item.Code);
                    lstSkuBarcode.Add(item.Barcode);
                    lstHdHeight.Add(item.NewSkuInfo);
                }

                request.SkuProperties = string.Join(",", lstSkuProperties.ToArray());
                request.SkuPrices = string.Join(",", lstSkuPrices.ToArray());
                request.SkuQuantities = string.Join(",", lstQuantities.ToArray());
                request.SkuOuterIds = string.Join(",", lstSkuOuterIds.ToArray());
                request.SkuBarcode = string.Join(",", lstSkuBarcode.ToArray());
                request.SkuHdHeight = string.Join(",", lstHdHeight.ToArray());
            }
        }

        /// <summary>
        /// 获取Sku属性
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <returns></returns>
        private string GetPropertiesBySellProInfos(string sellProInfos)
        {
            List<string> list = new List<string>();
            string[] arraryPropertyIdAndValueId = sellProInfos.Split('|');
            string property = string.Empty;
            foreach (var propertyIdAndValueId in arraryPropertyIdAndValueId)
            {
                property = string.Empty;
                string[] arrayPropertyAndValue = propertyIdAndValueId.Split(':');
                if (arrayPropertyAndValue.Length == 4)
                {
                    if (arrayPropertyAndValue[1].Contains("-10") || arrayPropertyAndValue[1].Contains("-11") ||
                        arrayPropertyAndValue[1].Contains("-12") || arrayPropertyAndValue[1].Contains("-13") ||
                        arrayPropertyAndValue[1].Contains("-14"))
                    {
                        property = arrayPropertyAndValue[0] + ":" + arrayPropertyAndValue[1] + "$" + arrayPropertyAndValue[2]
                        + ":" + arrayPropertyAndValue[3];
                    }
                    else
                    {
                        property = arrayPropertyAndValue[0] + ":" + arrayPropertyAndValue[1];
                    }
                }
                list.Add(property);
            }
            return string.Join(";", list.ToArray());
        }

        /// <summary>
        /// 获取Sku属性
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <returns></returns>
        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<int, string> dicProValueIdAndValue)
        {
            Sys_sysPropertyValue proValue = null;
            IList<Sys_sysPropertyValue> lstProValue = null;
            string sellProInfo = string.Empty;

            if (string.IsNullOrEmpty(sellProInfos))
            {
                return sellProInfo;
            }

            List<string> listSellProInfo = new List<string>();
            string tempList = string.Empty;
            int proId = 0;//属性Id
            int proValueId = 0;//属性值Id
            int i = 0;
            string proValue1 = string.Empty;

            // Captures the value id, which may be negative, after the first ':' of each segment. A
            // '|' is put in front of the input so the first segment matches the same way as the
            // others.
            string sellInfo = @"\|\d*:(?<proValueId>(\-?)\d*)";
            Regex reg = new Regex(sellInfo, RegexOptions.IgnoreCase);
            MatchCollection mc = Regex.Matches("|" + sellProInfos, sellInfo, RegexOptions.IgnoreCase);

            string[] proValueArray = sellProInfos.Split('|');
            string[] text;
            string temp;
            foreach (Match row in mc)
            {
                if (row.Success)
                {
                    if (row.Groups["proValueId"].Success)
                    {
                        proValueId = Renrafen.CommonUtil.DataConvert.ToInt(row.Groups["proValueId"].Value);

                        if (dicProValueIdAndValue.ContainsKey(proValueId))
                        {
                            tempList = dicProValueIdAndValue[proValueId];
                        }
                        else
                        {
                            // For an id not yet in the cache, the value is fetched by id and its
                            // text is cached when found.
                            proValue = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValueById(proValueId);
                            if (proValue != null)
                            {
                                tempList = proValue.Value;
                                dicProValueIdAndValue[proValueId] = tempList;
                            }
                            else
                            {
                                // If the id is not found, the fallback takes the i-th segment of
                                // the split input, which relies on match n coming from segment n.
                                // With three or more parts, the text before ':' in the first value
                                // of the segment's property supplies a prefix. For example, with a
                                // first value of "20:30", "5:-10:red" gives "20:-10$red" and
                                // "5:-10:red:big" gives "20:-10$red:big". A shorter segment is
                                // used as it is. Fallback results are not cached.
                                if (proValueArray.Length > 0)
                                {
                                    text = proValueArray[i].ToString().Split(':');
                                    if (text.Length >= 3)
                                    {
                                        proId = Convert.ToInt32(text[0].ToString());
                                        lstProValue = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(proId);
                                        if (lstProValue.Count > 0)
                                        {
                                            temp = lstProValue[0].Value.Substring(0, lstProValue[0].Value.IndexOf(':'));
                                            tempList = temp + ":" + proValueId + "$";

                                            if (text.Length > 3)
                                            {
                                                proValue1 = text[2].ToString() + ":" + text[3].ToString();
                                            }
                                            else
                                            {
                                                proValue1 = text[2].ToString();
                                            }

                                            tempList = tempList + proValue1;
                                        }
                                    }
                                    else
                                    {
                                        tempList = proValueArray[i].ToString();
                                    }
                                }
                            }
                        }
                        listSellProInfo.Add(tempList);
                        // i advances once for each match that is used, which keeps it in step with
                        // the segment index.
                        i++;
                    }
                }
            }
            return string.Join(";", listSellProInfo.ToArray());
        }
        #endregion

        /// <summary>
        /// Always returns false for this service.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        #endregion
    }
}
