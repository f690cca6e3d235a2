/*
 * Converts product property names and values from a source category into the matching properties
 * and values of a target category. The constructor only stores shared lookup state: four mapping
 * tables, a name-relation dictionary, a service and a DAO. The public methods take the target
 * category's property and value tables per call. ConvertPropertyValueToOtherProperty maps one
 * value onto a chosen target property, using the GetMatchRow cascade and then the value mapping
 * tables. ConvertPropertyToOtherSort and ConvertPropertyToOtherSortByProName try successive
 * candidate row sets and return the first non-empty result of the private overload. That overload
 * merges name, relation, key-name and reverse value matches, then ranks them using the given
 * values.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    ///  属性值转换工具
    /// </summary>
    class PropertyConvert
    {
        /// <summary>
        /// Rows carry proKeyName and childName columns. GetPropertyChildName reads this table by
        /// proKeyName, and GetPropertyKeyName reads it the other way, by childName.
        /// </summary>
        DataTable _propertyChildNameDt = null;//属性名称映射表
        /// <summary>
        /// Only GetPropertyKeyName reads this table, as a fallback when no childName row matches.
        /// It scans every row's keyName column for a case-insensitive substring of the source
        /// property name.
        /// </summary>
        DataTable _propertyKeyNameDt = null;//属性名称映射表
        /// <summary>
        /// Rows carry id, proKeyName and valueKeyName. The id is what rows in
        /// _propertyValueChildNameDt refer to through proValueKeyNameId.
        /// </summary>
        DataTable _propertyValueKeyNameDt = null;//属性值名称映射表标题
        /// <summary>
        /// Rows carry valueChildName and proValueKeyNameId. Each row links an alternative value
        /// name to one key row in _propertyValueKeyNameDt.
        /// </summary>
        DataTable _propertyValueChildNameDt = null;//属性值名称映射表
        /// <summary>
        /// Maps a source property name to the list of target property names accepted for it.
        /// GetPropRowsFromUserPropertyNameRel looks the name up by exact key.
        /// </summary>
        Dictionary<string, IList<string>> _userPropertyNameRelDic = null;//属性名称映射表
        /// <summary>
        /// Only GetProductDefaultValue calls this. It runs when a matched value row is flagged as a
        /// standard product.
        /// </summary>
        IDownloadOrUpdatePropertyService _downloadOrUpdatePropertyService = null;
        IProductDataDao _productDataDao = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="propertyKeyNameDt"></param>
        /// <param name="propertyChildNameDt"></param>
        /// <param name="propertyValueKeyNameDt"></param>
        /// <param name="propertyValueChildNameDt"></param>
        public PropertyConvert(DataTable propertyKeyNameDt, DataTable propertyChildNameDt, DataTable propertyValueKeyNameDt, DataTable propertyValueChildNameDt, Dictionary<string, IList<string>> userPropertyNameRelDic, IDownloadOrUpdatePropertyService downloadOrUpdatePropertyService, IProductDataDao productDataDao)
        {
            // References are stored as given, with no copy or null check. Each table must be
            // non-null before a method that calls Select on it runs, or that call throws.
            this._propertyKeyNameDt = propertyKeyNameDt;
            this._propertyChildNameDt = propertyChildNameDt;
            this._propertyValueKeyNameDt = propertyValueKeyNameDt;
            this._propertyValueChildNameDt = propertyValueChildNameDt;
            this._userPropertyNameRelDic = userPropertyNameRelDic;
            this._downloadOrUpdatePropertyService = downloadOrUpdatePropertyService;
            this._productDataDao = productDataDao;
        }

        /// <summary>
        /// 将指定的属性值转换为目标属性对应的属性值
        /// </summary>
        /// <param name="curPropertyValueName">当前属性值</param>
        /// <param name="otherProperty">目标属性</param>
        /// <param name="otherSortPropDt">目标类目下的属性表</param>
        /// <param name="otherSortProValueDt">目标类目下的属性值表</param>
        /// <param name="defaultValueEntity">输出的标准属性</param>
        /// <returns>目标属性值实体集合</returns>
        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, Sys_sysProperty otherProperty, DataTable otherSortPropDt, DataTable otherSortProValueDt, out Sys_productDefaultValue defaultValueEntity)
        {
            // The out value must be assigned on every path. Setting it to null first means every
            // early return reports no standard default value.
            defaultValueEntity = null;
            // A missing target property gives an empty list rather than null, so callers can test
            // Count without a null check.
            if (otherProperty == null)
            {
                return new List<Sys_sysPropertyValue>();
            }

            int proId = otherProperty.Id;
            // Valuetype 0 and 1 are list-backed types; the private matcher prefers 0 for a single
            // value and 1 for several. These types are matched against the target value table,
            // while any higher type takes the input text as is in the else branch.
            if (otherProperty.Valuetype <= 1)
            {
                // With no value rows at all there is nothing to match against, so this returns an
                // empty list before any filtering.
                if (otherSortProValueDt == null || otherSortProValueDt.Rows.Count <= 0)
                {
                    return new List<Sys_sysPropertyValue>();
                }
                bool isOther = false;
                DataTable dtValue = otherSortProValueDt;
                // Only live values of this property are kept, and rows with child properties come
                // first. GetMatchRow returns the first exact hit and keeps the earliest row on a
                // score tie, so this order decides which of two equally good rows wins.
                DataRow[] rows = dtValue.Select("propertyId=" + proId.ToString() + " and del=0", "hasChildProperty desc");

                // Properties that are not sell properties are matched strictly. In strict mode
                // GetMatchRow stops at its similarity check above 0.9, so it never returns the
                // catch-all row and isOther stays false. Only sell properties can end up with the
                // catch-all plus free-text pair below.
                bool onlyEqual = !otherProperty.Issellpro;
                DataRow matchRow = GetMatchRow(rows, "name", curPropertyValueName, onlyEqual, false, out isOther);
                if (matchRow != null)
                {
                    // Only rows flagged isStandardProduct = 1 trigger the default-value lookup,
                    // keyed by the category, the property id and the row's value column.
                    if (DataConvert.ToInt(matchRow["isStandardProduct"]) == 1)
                    {
                        defaultValueEntity = GetProductDefaultValue(otherProperty.Sortid, proId, DataConvert.ToString(matchRow["value"]));
                    }
                    IList<Sys_sysPropertyValue> proValueEntityList = Sys_sysPropertyValue.TransDataRowToEntityList(dtValue, matchRow);
                    // isOther is true when the match fell back to a catch-all value such as 其他, 其它
                    // or 自定义. In that case a free-text child value holding the raw input is
                    // appended when one exists. The list then holds two entries: the catch-all
                    // value first, then the text.
                    if (isOther && proValueEntityList.Count > 0)
                    {
                        Sys_sysPropertyValue entityOtherTemp = ConvertPropertyValueToOther(curPropertyValueName, proValueEntityList[0], otherSortPropDt);
                        if (entityOtherTemp != null)
                        {
                            proValueEntityList.Add(entityOtherTemp);
                        }
                    }
                    return proValueEntityList;
                }
                // When no row matches the name, this falls back to the value mapping tables, keyed
                // by the target property's own name. That fallback can yield several rows, and all
                // of them are returned.
                rows = GetPropValueRowsByProKeySearch(rows, otherProperty.Name, curPropertyValueName);
                if (rows != null && rows.Length > 0)
                {
                    return Sys_sysPropertyValue.TransDataRowsToEntityList(dtValue, rows);
                }
                return new List<Sys_sysPropertyValue>();
            }
            else
            {
                // Free-text properties get one synthetic entity whose Name and Value are both the
                // raw input, bound to the target property's id, system and category.
                IList<Sys_sysPropertyValue> proValueEntityList = new List<Sys_sysPropertyValue>();
                Sys_sysPropertyValue entity = new Sys_sysPropertyValue();
                entity.Name = curPropertyValueName;
                entity.Value = curPropertyValueName;

                // For system 1 only, every 其 in the text becomes 棋 in both Name and Value. For
                // example, an input containing two 其 characters gets both replaced.
                if (otherProperty.Sysid == 1 && !string.IsNullOrEmpty(curPropertyValueName) && curPropertyValueName.IndexOf("其") >= 0)
                {
                    entity.Name = entity.Name.Replace("其", "棋");
                    entity.Value = entity.Value.Replace("其", "棋");
                }
                entity.Propertyid = otherProperty.Id;
                entity.Sysid = otherProperty.Sysid;
                entity.Sortid = otherProperty.Sortid;
                proValueEntityList.Add(entity);
                return proValueEntityList;
            }
        }

        /// <summary>
        /// 属性转换
        /// </summary>
        /// <param name="curProperty"></param>
        /// <param name="proValueList"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <param name="otherSortPropDt"></param>
        /// <param name="otherSortProValueDt"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(Sys_sysProperty curProperty, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt)
        {
            // A null source property yields an empty list, which is the same as the result when
            // nothing matches.
            if (curProperty == null)
            {
                return new List<Sys_sysProperty>();
            }
            IList<Sys_sysProperty> resultList = null;
            DataRow[] rows = null;
            // Top-level source properties are matched only against live root properties of the
            // target (parentid=0, del=0).
            if (curProperty.Levels <= 1)
            {
                int sysId = 0;
                // The system id is taken from the first row of the target table. An empty table
                // leaves it at 0, which fails the system check below.
                if (otherSortPropDt.Rows.Count > 0)
                {
                    sysId = DataConvert.ToInt(otherSortPropDt.Rows[0]["sysId"]);
                }
                // When both the source and target systems are among 1, 2, 7 and 9, root candidates
                // must also share the source's sell flag. For example, a sell property going to
                // system 2 only sees rows with isSellPro=1. For any other pair of systems the flag
                // is ignored.
                if ((curProperty.Sysid == 1 || curProperty.Sysid == 2 || curProperty.Sysid == 7 || curProperty.Sysid == 9) && (sysId == 1 || sysId == 2 || sysId == 7 || sysId == 9))
                {
                    int isSellPro = curProperty.Issellpro ? 1 : 0;
                    rows = otherSortPropDt.Select("parentid=0 and del=0 and isSellPro=" + isSellPro.ToString());
                }
                else
                {
                    rows = otherSortPropDt.Select("parentid=0 and del=0");
                }
                if (rows.Length > 0)
                {
                    // The source entity is passed in so the private overload can rank sell
                    // properties first. true requests strict name matching. A miss here falls
                    // through to the empty list, because top-level properties get no second pass.
                    resultList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, rows, true);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
            }
            else
            {
                // For a child property with a known parent, candidates must sit under that parent
                // and carry the given parent value. Single quotes are doubled to keep the filter
                // literal valid, and a null value is treated as empty. This filter has no del
                // condition.
                if (otherProParentId > 0)
                {
                    rows = otherSortPropDt.Select("parentid=" + otherProParentId.ToString() + " and parentPropertyValue='" + (otherProParentValue ?? string.Empty).Replace("'", "''") + "'");
                }
                else
                {
                    // With a parent id of 0 or less, every row with that parentid is a candidate,
                    // deleted ones included, since there is no del filter here.
                    rows = otherSortPropDt.Select("parentid=" + otherProParentId.ToString());
                }
                if (rows.Length > 0)
                {
                    // First pass: child candidates with strict name matching.
                    resultList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, rows, true);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
                // Second pass: live root properties, still strict. A child whose parent did not
                // map can still land on a root property with the same name.
                DataRow[] topRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (topRows.Length > 0)
                {
                    resultList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, topRows, true);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
                // Last pass: the same child candidates with loose name matching. This order keeps
                // a near match under the parent from beating an exact root match.
                if (rows.Length > 0)
                {
                    resultList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, rows, false);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
            }
            return new List<Sys_sysProperty>();
        }
        /// <summary>
        /// 根据属性名称转换属性
        /// </summary>
        /// <param name="curPropertyName">属性名称</param>
        /// <param name="proValueList">属性值所有值</param>
        /// <param name="otherSortId">目标类目ID</param>
        /// <param name="otherProParentId">目标属性的父属性ID</param>
        /// <param name="otherProParentValue">目标属性的父属性值</param>
        /// <param name="otherSortPropDt">目标属性表</param>
        /// <param name="otherSortProValueDt">目标属性值表</param>
        /// <returns></returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt)
        {
            // Unlike the overload that takes a source entity, this one has no sell-flag
            // preference, because it passes null as the source property. It also rejects a
            // non-positive category id and an empty target table up front.
            if (string.IsNullOrEmpty(curPropertyName) || otherSortId <= 0 || otherSortPropDt == null || otherSortPropDt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            IList<Sys_sysProperty> resultList = null;
            DataRow[] filterRows = null;
            // Without a parent, only live root properties are tried, with strict name matching.
            if (otherProParentId <= 0)
            {
                filterRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (filterRows.Length > 0)
                {
                    //匹配父属性为 0 
                    resultList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, filterRows, true);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
            }
            else
            {
                //匹配指定属性ID和指定属性值
                filterRows = otherSortPropDt.Select("parentid=" + otherProParentId.ToString() + " and parentPropertyValue='" + (otherProParentValue ?? string.Empty).Replace("'", "''") + "'");
                // With a parent, its children with the given parent value are tried first, and
                // loosely. Strict matching on roots follows. This order differs from
                // ConvertPropertyToOtherSort, which tries strict child matching first.
                if (filterRows.Length > 0)
                {
                    resultList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, filterRows, false);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
                filterRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (filterRows.Length > 0)
                {
                    //匹配父属性为 0 
                    resultList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, filterRows, true);
                    if (resultList != null && resultList.Count > 0)
                    {
                        return resultList;
                    }
                }
            }
            return new List<Sys_sysProperty>();
        }
        /// <summary>
        /// 根据属性名称转换属性
        /// </summary>
        /// <param name="curSysPro"></param>
        /// <param name="curPropertyName">属性名称</param>
        /// <param name="proValueList">属性值所有值</param>
        /// <param name="otherSortId">目标类目ID</param>
        /// <param name="otherProParentId">目标属性的父属性ID</param>
        /// <param name="otherProParentValue">目标属性的父属性值</param>
        /// <param name="otherSortPropDt">目标属性表</param>
        /// <param name="otherSortProValueDt">目标属性值表</param>
        /// <param name="otherSortPropRows">目标属性DataRow列表</param>
        /// <param name="onlyEqual">只要求等于</param>
        /// <returns></returns>
        private IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(Sys_sysProperty curSysPro, string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt, DataRow[] otherSortPropRows, bool onlyEqual)
        {
            // dicProTemp holds properties whose values fit proValueList, keyed by property id.
            // dicNotValueRightPro holds properties whose name matched but whose values failed even
            // the loose test. Four sources feed these in order, and the first source to add an id
            // keeps its entity.
            Dictionary<Int32, Sys_sysProperty> dicProTemp = new Dictionary<Int32, Sys_sysProperty>();
            Dictionary<Int32, Sys_sysProperty> dicNotValueRightPro = new Dictionary<Int32, Sys_sysProperty>();//属性正确,属性值不正确
            IList<Sys_sysProperty> proMatchList = null;
            bool isOther = false;
            // The isOther flag is ignored here. A catch-all row returned for a property name is
            // treated like any other name match.
            DataRow matchRow = GetMatchRow(otherSortPropRows, "name", curPropertyName, onlyEqual, true, out isOther);
            if (matchRow != null)
            {
                // FilterPropertys records value failures into dicNotValueRightPro only when no
                // candidate passes the strict value test. The merge loop below then removes any id
                // that has since been accepted.
                proMatchList = FilterPropertys(Sys_sysProperty.TransDataRowToEntityList(otherSortPropDt, matchRow), otherSortProValueDt, proValueList, dicNotValueRightPro);
                if (proMatchList.Count > 0)
                {
                    int proIdTemp = 0;
                    for (int i = 0; i < proMatchList.Count; i++)
                    {
                        proIdTemp = proMatchList[i].Id;
                        if (!dicProTemp.ContainsKey(proIdTemp))
                        {
                            dicProTemp[proIdTemp] = proMatchList[i];
                            if (dicNotValueRightPro.ContainsKey(proIdTemp))
                            {
                                dicNotValueRightPro.Remove(proIdTemp);
                            }
                        }
                    }
                }
            }
            // Second source: target rows named in the user name-relation dictionary for this
            // source name, plus rows with exactly the source name.
            DataRow[] rows = GetPropRowsFromUserPropertyNameRel(otherSortPropRows, curPropertyName);
            if (rows != null && rows.Length > 0)
            {
                proMatchList = FilterPropertys(Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, rows), otherSortProValueDt, proValueList, dicNotValueRightPro);
                if (proMatchList.Count > 0)
                {
                    int proIdTemp = 0;
                    for (int i = 0; i < proMatchList.Count; i++)
                    {
                        proIdTemp = proMatchList[i].Id;
                        if (!dicProTemp.ContainsKey(proIdTemp))
                        {
                            dicProTemp[proIdTemp] = proMatchList[i];
                            if (dicNotValueRightPro.ContainsKey(proIdTemp))
                            {
                                dicNotValueRightPro.Remove(proIdTemp);
                            }
                        }
                    }
                }
            }
            // Third source: rows reached through the property key-name mapping tables.
            rows = GetPropRowsByProKeySearch(otherSortPropRows, curPropertyName);
            if (rows != null && rows.Length > 0)
            {
                proMatchList = FilterPropertys(Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, rows), otherSortProValueDt, proValueList, dicNotValueRightPro);
                if (proMatchList.Count > 0)
                {
                    int proIdTemp = 0;
                    for (int i = 0; i < proMatchList.Count; i++)
                    {
                        proIdTemp = proMatchList[i].Id;
                        if (!dicProTemp.ContainsKey(proIdTemp))
                        {
                            dicProTemp[proIdTemp] = proMatchList[i];
                            if (dicNotValueRightPro.ContainsKey(proIdTemp))
                            {
                                dicNotValueRightPro.Remove(proIdTemp);
                            }
                        }
                    }
                }
            }
            // Fourth source: a reverse match from the values themselves. It yields at most one
            // property and does not go through FilterPropertys.
            proMatchList = ConvertPropertyFromProValueList(otherSortId, otherSortPropDt, otherSortPropRows
                , otherSortProValueDt, proValueList);
            if (proMatchList.Count > 0)
            {
                int proIdTemp = 0;
                for (int i = 0; i < proMatchList.Count; i++)
                {
                    proIdTemp = proMatchList[i].Id;
                    if (!dicProTemp.ContainsKey(proIdTemp))
                    {
                        dicProTemp[proIdTemp] = proMatchList[i];
                        if (dicNotValueRightPro.ContainsKey(proIdTemp))
                        {
                            dicNotValueRightPro.Remove(proIdTemp);
                        }
                    }
                }
            }
            IList<Sys_sysProperty> resultList = new List<Sys_sysProperty>();
            // Ranking uses the values. A null list skips it, so the result is then simply
            // dicProTemp followed by dicNotValueRightPro, each in dictionary enumeration order.
            if (proValueList != null)
            {
                if (curSysPro != null)
                {
                    // For a sell source, sell properties go first, those with fitting values ahead
                    // of those without.
                    if (curSysPro.Issellpro)
                    {
                        foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicProTemp)
                        {
                            if (kvp.Value != null && kvp.Value.Issellpro)
                            {
                                if (!resultList.Contains(kvp.Value))
                                {
                                    resultList.Add(kvp.Value);
                                }
                            }
                        }
                        foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicNotValueRightPro)
                        {
                            if (kvp.Value != null && kvp.Value.Issellpro)
                            {
                                if (!resultList.Contains(kvp.Value))
                                {
                                    resultList.Add(kvp.Value);
                                }
                            }
                        }
                    }
                }
                // One value prefers single-value properties (Valuetype 0), and several values
                // prefer multi-value ones (Valuetype 1). For example, the values red and blue put
                // type 1 matches ahead of type 0. An empty list adds nothing in this step.
                if (proValueList.Count == 1)
                {
                    foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicProTemp)
                    {
                        if (kvp.Value != null && kvp.Value.Valuetype == 0)
                        {
                            if (!resultList.Contains(kvp.Value))
                            {
                                resultList.Add(kvp.Value);
                            }
                        }
                    }
                    foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicNotValueRightPro)
                    {
                        if (kvp.Value != null && kvp.Value.Valuetype == 0)
                        {
                            if (!resultList.Contains(kvp.Value))
                            {
                                resultList.Add(kvp.Value);
                            }
                        }
                    }
                }
                else if (proValueList.Count > 1)
                {
                    foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicProTemp)
                    {
                        if (kvp.Value != null && kvp.Value.Valuetype == 1)
                        {
                            if (!resultList.Contains(kvp.Value))
                            {
                                resultList.Add(kvp.Value);
                            }
                        }
                    }
                    foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicNotValueRightPro)
                    {
                        if (kvp.Value != null && kvp.Value.Valuetype == 1)
                        {
                            if (!resultList.Contains(kvp.Value))
                            {
                                resultList.Add(kvp.Value);
                            }
                        }
                    }
                }
            }
            // Every remaining candidate is appended, so ranking only reorders and never drops a
            // match. Properties with mismatched values always come after the value-fitting ones
            // not already placed.
            if (dicProTemp.Count > 0)
            {
                foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicProTemp)
                {
                    if (!resultList.Contains(kvp.Value))
                    {
                        resultList.Add(kvp.Value);
                    }
                }
            }
            if (dicNotValueRightPro.Count > 0)
            {
                foreach (KeyValuePair<Int32, Sys_sysProperty> kvp in dicNotValueRightPro)
                {
                    if (!resultList.Contains(kvp.Value))
                    {
                        resultList.Add(kvp.Value);
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// 通过属性KeyName
        /// </summary>
        /// <returns></returns>
        private IList<DataRow> GetPropValueRowsByOneProKey(Dictionary<string, DataRow> dicProValueNameToRow, string proKeyName, string fromProValueName)
        {
            // Returns target value rows whose trimmed names appear among the mapped names for this
            // key and value, in the order of that name list. The lookup is exact and
            // case-sensitive, and an empty list means no match.
            IList<DataRow> proValueRowList = new List<DataRow>();
            if (dicProValueNameToRow == null || dicProValueNameToRow.Count <= 0 || string.IsNullOrEmpty(proKeyName))
            {
                return proValueRowList;
            }
            IList<string> proValueNameList = GetPropertyValueChildName(proKeyName, fromProValueName);
            if (proValueNameList != null && proValueNameList.Count > 0)
            {
                for (int i = 0; i < proValueNameList.Count; i++)
                {
                    if (dicProValueNameToRow.ContainsKey(proValueNameList[i]))
                    {
                        proValueRowList.Add(dicProValueNameToRow[proValueNameList[i]]);
                    }
                }
            }
            return proValueRowList;
        }
        /// <summary>
        /// 属性值的字典键
        /// </summary>
        /// <param name="sourcePropValueRows"></param>
        /// <param name="fromPropertyName"></param>
        /// <param name="fromProValueName"></param>
        /// <returns></returns>
        private DataRow[] GetPropValueRowsByProKeySearch(DataRow[] sourcePropValueRows, string fromPropertyName, string fromProValueName)
        {
            // Returns null rather than an empty array when an input is missing, no key name is
            // found or no row matches. Callers must check for null.
            if (sourcePropValueRows == null || sourcePropValueRows.Length == 0 || string.IsNullOrEmpty(fromPropertyName) || string.IsNullOrEmpty(fromProValueName))
            {
                return null;
            }
            IList<string> proKeyList = GetPropertyKeyName(fromPropertyName);
            if (proKeyList.Count <= 0)
            {
                return null;
            }
            // Rows are keyed by trimmed name. Among rows with the same trimmed name, the last one
            // in the source array wins.
            Dictionary<string, DataRow> dicSysPropertyRows = new Dictionary<string, DataRow>();
            string propertyName = string.Empty;
            foreach (DataRow row in sourcePropValueRows)
            {
                propertyName = DataConvert.ToString(row["name"]).Trim();
                dicSysPropertyRows[propertyName] = row;
            }
            IList<DataRow> proRowList = new List<DataRow>();
            IList<DataRow> filterRows = null;
            for (int i = 0; i < proKeyList.Count; i++)
            {
                // Each key name contributes its rows. Rows reached through more than one key are
                // kept once, in first-seen order.
                filterRows = GetPropValueRowsByOneProKey(dicSysPropertyRows, proKeyList[i], fromProValueName);
                for (int j = 0; j < filterRows.Count; j++)
                {
                    if (!proRowList.Contains(filterRows[j]))
                    {
                        proRowList.Add(filterRows[j]);
                    }
                }
            }
            if (proRowList.Count > 0)
            {
                DataRow[] rows = new DataRow[proRowList.Count];
                proRowList.CopyTo(rows, 0);
                return rows;
            }
            return null;
        }

        /// <summary>
        /// 根据属性值关键词获取属性名称子项集合
        /// </summary>
        /// <param name="proKeyName"></param>
        /// <returns></returns>
        private IList<string> GetPropertyValueChildName(string proKeyName, string fromProValueName)
        {
            // Resolves a property key and a value to one value key record, then returns its
            // canonical name followed by all its child names. For example, if key row 5 has
            // valueKeyName A and children B and C, the input B returns A, B, C.
            IList<string> childNameList = new List<string>();
            if (string.IsNullOrEmpty(proKeyName))
            {
                return childNameList;
            }
            int id = 0;
            string valueKeyName = string.Empty;
            DataTable valueChildNameDt = GetPropertyValueChildNameDt();
            DataRow[] valueChildRow = null;

            DataTable valueKeyDt = GetPropertyValueKeyNameDt();
            // The first attempt treats the input as the canonical name under this property key.
            // Both strings go through DbUtil.OerateSpecialChar before being placed in the filter.
            DataRow[] valueKeys = valueKeyDt.Select("proKeyName='" + DbUtil.OerateSpecialChar(proKeyName) + "' and valueKeyName='" + DbUtil.OerateSpecialChar(fromProValueName) + "'");
            if (valueKeys.Length > 0)
            {
                id = DataConvert.ToInt(valueKeys[0]["id"]);
                valueKeyName = DataConvert.ToString(valueKeys[0]["valueKeyName"]).Trim();
            }
            else
            {
                // Otherwise the input is treated as a child name. The first child row whose key
                // row belongs to the same proKeyName decides the id. That proKeyName comparison is
                // exact and does not trim.
                valueChildRow = valueChildNameDt.Select("valueChildName='" + DbUtil.OerateSpecialChar(fromProValueName) + "'");
                if (valueChildRow.Length > 0)
                {
                    for (int i = 0; i < valueChildRow.Length; i++)
                    {
                        valueKeys = valueKeyDt.Select("id=" + DataConvert.ToInt(valueChildRow[i]["proValueKeyNameId"]).ToString());
                        if (valueKeys.Length > 0)
                        {
                            if (DataConvert.ToString(valueKeys[0]["proKeyName"]) == proKeyName)
                            {
                                id = DataConvert.ToInt(valueKeys[0]["id"]);
                                valueKeyName = DataConvert.ToString(valueKeys[0]["valueKeyName"]).Trim();
                                break;
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(valueKeyName))
            {
                childNameList.Add(valueKeyName);
            }
            // An id of 0 means no key record was found, and no child names are added.
            if (id > 0)
            {
                string valueChildNameTemp = string.Empty;
                valueChildRow = valueChildNameDt.Select("proValueKeyNameId=" + id.ToString());
                for (int i = 0; i < valueChildRow.Length; i++)
                {
                    valueChildNameTemp = DataConvert.ToString(valueChildRow[i]["valueChildName"]).Trim();
                    // Child names are trimmed and de-duplicated, so the canonical name appears
                    // only once even if it is also listed as a child.
                    if (!childNameList.Contains(valueChildNameTemp))
                    {
                        childNameList.Add(valueChildNameTemp);
                    }
                }
            }
            return childNameList;
        }
        /// <summary>
        /// 属性值外来名称转换表
        /// </summary>
        /// <returns></returns>
        private DataTable GetPropertyValueChildNameDt()
        {
            return this._propertyValueChildNameDt;
        }
        /// <summary>
        /// 属性值名称映射表
        /// </summary>
        /// <returns></returns>
        private DataTable GetPropertyValueKeyNameDt()
        {
            return this._propertyValueKeyNameDt;
        }

        /// <summary>
        /// 生成其它属性值
        /// </summary>
        /// <param name="ordiProValueName"></param>
        /// <param name="desParentPro"></param>
        /// <param name="otherSortPropDt"></param>
        /// <returns></returns>
        private Sys_sysPropertyValue ConvertPropertyValueToOther(string ordiProValueName, Sys_sysPropertyValue desParentPro, DataTable otherSortPropDt)
        {
            // Looks for the free-text child property (valueType=2) hanging under the matched
            // catch-all value. Only the first such row is used, and the result is a live value
            // carrying the raw input text.
            if (otherSortPropDt == null || otherSortPropDt.Rows.Count <= 0)
            {
                return null;
            }
            DataRow[] rows = otherSortPropDt.Select("parentProValueId=" + desParentPro.Id.ToString() + " and valueType=2");
            if (rows.Length > 0)
            {
                Sys_sysPropertyValue otherEntity = new Sys_sysPropertyValue();
                otherEntity.Propertyid = DataConvert.ToInt(rows[0]["id"]);
                otherEntity.Sortid = desParentPro.Sortid;
                otherEntity.Name = ordiProValueName;
                otherEntity.Value = ordiProValueName;
                otherEntity.Sysid = desParentPro.Sysid;
                otherEntity.Del = 0;
                return otherEntity;
            }
            return null;
        }

        /// <summary>
        /// 获取标准属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="proId"></param>
        /// <param name="proValue"></param>
        /// <returns></returns>
        private Sys_productDefaultValue GetProductDefaultValue(int sortId, int proId, string proValue)
        {
            Sys_productDefaultValue entity = null;
            // Nothing is looked up for a non-positive property id or an empty value, and null is
            // returned.
            if (proId > 0 && !string.IsNullOrEmpty(proValue))
            {
                // The service call for the category comes before the DAO read, so each
                // standard-value match triggers both calls in that order.
                _downloadOrUpdatePropertyService.DownloadOrUpdatePropertyDefaultValue(sortId);
                entity = _productDataDao.GetProductDefaultValue(proId, proValue);
            }
            return entity;
        }

        /// <summary>
        /// 属性ID获取属性名称
        /// </summary>
        /// <param name="otherSortPropDt"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        private Sys_sysProperty GetPropertyById(DataTable otherSortPropDt, int propertyId)
        {
            // Returns the first entity built from rows with this id, or null when the table is
            // empty, the id is not positive or no row matches.
            Sys_sysProperty entity = null;
            if (otherSortPropDt == null || otherSortPropDt.Rows.Count <= 0 || propertyId <= 0)
            {
                return entity;
            }
            DataRow[] rows = otherSortPropDt.Select("id=" + propertyId.ToString());
            if (rows.Length == 0)
            {
                return entity;
            }
            IList<Sys_sysProperty> proList = Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, rows);
            if (proList == null || proList.Count <= 0)
            {
                return entity;
            }
            return proList[0];
        }

        /// <summary>
        /// 反向从属性值转换属性
        /// </summary>
        /// <param name="toSortId">目标类目ID</param>
        /// <param name="proDt">源属性表</param>
        /// <param name="toSortPropRows">目标属性集合row列表</param>
        /// <param name="proValueDt">属性值表</param>
        /// <param name="proValueList">属性值名称集合</param>
        /// <returns></returns>
        private IList<Sys_sysProperty> ConvertPropertyFromProValueList(int toSortId, DataTable proDt, DataRow[] toSortPropRows, DataTable proValueDt, IList<string> proValueList)
        {
            // Reverse matching: each candidate property is scanned in order, and the first one
            // owning a value that fits any input value is returned as a one-item list. An empty
            // list means no candidate matched.
            IList<Sys_sysProperty> resultsList = new List<Sys_sysProperty>();
            if (toSortId <= 0 || toSortPropRows == null || toSortPropRows.Length == 0 || proValueList == null || proValueList.Count <= 0 || proValueDt == null || proValueDt.Rows.Count <= 0)
            {
                return resultsList;
            }
            DataRow[] rows = null;
            int proIdTemp = 0;
            for (int i = 0; i < toSortPropRows.Length; i++)
            {
                proIdTemp = DataConvert.ToInt(toSortPropRows[i]["id"]);
                // This filter has no del condition, so deleted values also count as evidence for a
                // property.
                rows = proValueDt.Select("propertyId=" + proIdTemp.ToString());
                if (rows.Length > 0)
                {
                    string proValueNameTemp = string.Empty;
                    string proValueNameCN = string.Empty;
                    for (int j = 0; j < rows.Length; j++)
                    {
                        // proValueNameCN receives the non-Chinese part of the lowercased name. An
                        // empty result means the name is made only of Chinese characters and
                        // stripped punctuation.
                        proValueNameTemp = DataConvert.ToString(rows[j]["name"]).Trim().ToLower();
                        proValueNameCN = GetEnglishStr(proValueNameTemp);
                        // Catch-all values such as 其他 are skipped, because they would otherwise
                        // fit every input.
                        if (!IsOtherValue(proValueNameTemp))
                        {
                            string proValueTemp = string.Empty;
                            for (int k = 0; k < proValueList.Count; k++)
                            {
                                proValueTemp = proValueList[k].Trim().ToLower();
                                // Exact equality ignores case and outer spaces, since both sides
                                // were trimmed and lowercased.
                                if (proValueTemp == proValueNameTemp)
                                {
                                    return Sys_sysProperty.TransDataRowToEntityList(proDt, toSortPropRows[i]);
                                }
                                // Containment is tried only for purely Chinese target values, and
                                // only when both strings are longer than one character. For
                                // example, target 红色 matches input 深红色, but the single character 红
                                // never matches by containment.
                                if (proValueNameCN.Length <= 0 && proValueNameTemp.Length > 1 && proValueTemp.Length > 1)
                                {
                                    if (proValueTemp.IndexOf(proValueNameTemp) >= 0 || proValueNameTemp.IndexOf(proValueTemp) >= 0)
                                    {
                                        return Sys_sysProperty.TransDataRowToEntityList(proDt, toSortPropRows[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return resultsList;
        }

        /// <summary>
        /// 从通过属性名转换关系表中获取匹配的属性名
        /// </summary>
        /// <param name="sourcePropRows"></param>
        /// <param name="fromPropertyName"></param>
        /// <returns></returns>
        private DataRow[] GetPropRowsFromUserPropertyNameRel(DataRow[] sourcePropRows, string fromPropertyName)
        {
            // Returns null when the source name is not a dictionary key or when no candidate row
            // has an accepted name. Row names are compared exactly and untrimmed.
            if (sourcePropRows == null || sourcePropRows.Length == 0 || string.IsNullOrEmpty(fromPropertyName))
            {
                return null;
            }
            Dictionary<string, IList<string>> userPropertyDic = GetUserPropertyNameRelDic();
            if (userPropertyDic != null && userPropertyDic.ContainsKey(fromPropertyName))
            {
                IList<string> proNameList = userPropertyDic[fromPropertyName];
                IList<DataRow> rowList = new List<DataRow>();
                string proName = string.Empty;
                foreach (DataRow row in sourcePropRows)
                {
                    proName = DataConvert.ToString(row["name"]);
                    if (proName == fromPropertyName || proNameList.Contains(proName))
                    {
                        rowList.Add(row);
                    }
                }
                if (rowList.Count > 0)
                {
                    DataRow[] rows = new DataRow[rowList.Count];
                    rowList.CopyTo(rows, 0);
                    return rows;
                }
            }
            return null;
        }
        /// <summary>
        ///属性名称映射表
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, IList<string>> GetUserPropertyNameRelDic()
        {
            return _userPropertyNameRelDic;
        }

        /// <summary>
        /// 属性名称映射表
        /// </summary>
        /// <returns></returns>
        private IList<string> GetPropertyChildName(string proKeyName)
        {
            // Returns every childName listed for the key, untrimmed and with duplicates kept. An
            // unknown key gives an empty list.
            IList<string> childNameList = new List<string>();
            if (string.IsNullOrEmpty(proKeyName))
            {
                return childNameList;
            }
            DataTable proChildNameDt = GetPropertyChildNameDt();
            DataRow[] rows = proChildNameDt.Select("proKeyName='" + DbUtil.OerateSpecialChar(proKeyName) + "'");
            if (rows.Length == 0)
            {
                return childNameList;
            }
            for (int i = 0; i < rows.Length; i++)
            {
                childNameList.Add(DataConvert.ToString(rows[i]["childName"]));
            }
            return childNameList;
        }
        /// <summary>
        /// 属性名称映射表
        /// </summary>
        /// <returns></returns>
        private DataTable GetPropertyKeyNameDt()
        {
            return _propertyKeyNameDt;
        }
        /// <summary>
        /// 属性外来名称转换表
        /// </summary>
        /// <returns></returns>
        private DataTable GetPropertyChildNameDt()
        {
            return this._propertyChildNameDt;
        }
        /// <summary>
        /// 通过子名称获取KeyName（Child为原属性名，KeyName转换成新属性）
        /// </summary>
        /// <returns></returns>
        private IList<string> GetPropertyKeyName(string fromSysPropertyName)
        {
            // Maps a source property name to candidate key names, with better candidates first. An
            // empty list makes both key-search callers return null.
            IList<string> proKeyNameList = new List<string>();
            if (string.IsNullOrEmpty(fromSysPropertyName))
            {
                return proKeyNameList;
            }
            DataTable proChildNameDt = GetPropertyChildNameDt();
            DataRow[] rows = proChildNameDt.Select("childName='" + DbUtil.OerateSpecialChar(fromSysPropertyName) + "'");
            // A single childName row is trusted directly, even if its key text does not appear in
            // the source name.
            if (rows.Length == 1)
            {
                proKeyNameList.Add(DataConvert.ToString(rows[0]["proKeyName"]).Trim());
                return proKeyNameList;
            }
            else if (rows.Length > 1)
            {
                // With several rows, keys that occur inside the source name (ignoring case) come
                // first, and the rest follow in row order. For example, the source name AB with
                // keys B and C gives B, then C.
                string proNameTemp = string.Empty;
                IList<string> proChildNameTempList = new List<string>();
                for (int i = 0; i < rows.Length; i++)
                {
                    proNameTemp = DataConvert.ToString(rows[i]["proKeyName"]).Trim();
                    if (fromSysPropertyName.IndexOf(proNameTemp, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        proKeyNameList.Add(proNameTemp);
                    }
                    else
                    {
                        proChildNameTempList.Add(proNameTemp);
                    }
                }
                for (int i = 0; i < proChildNameTempList.Count; i++)
                {
                    proKeyNameList.Add(proChildNameTempList[i]);
                }
                return proKeyNameList;
            }
            else
            {
                // With no childName row, every keyName occurring inside the source name is
                // collected. A keyName that is blank after trimming matches any name, because
                // IndexOf of an empty string returns 0.
                string proNameTemp = string.Empty;
                DataTable proKeyDt = GetPropertyKeyNameDt();
                for (int i = 0; i < proKeyDt.Rows.Count; i++)
                {
                    proNameTemp = DataConvert.ToString(proKeyDt.Rows[i]["keyName"]).Trim();
                    if (fromSysPropertyName.IndexOf(proNameTemp, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        proKeyNameList.Add(proNameTemp);
                    }
                }
                return proKeyNameList;
            }
        }
        /// <summary>
        /// 属性的KeyName
        /// </summary>
        /// <param name="dicProNameToRow"></param>
        /// <param name="proKeyName"></param>
        /// <returns></returns>
        private IList<DataRow> GetPropRowsByOneProKey(Dictionary<string, DataRow> dicProNameToRow, string proKeyName)
        {
            // Dictionary keys are trimmed names, so a childName stored with surrounding spaces
            // never hits in the exact lookup.
            IList<DataRow> proRowList = new List<DataRow>();
            if (dicProNameToRow == null || dicProNameToRow.Count <= 0 || string.IsNullOrEmpty(proKeyName))
            {
                return proRowList;
            }
            IList<string> proNameList = GetPropertyChildName(proKeyName);
            if (proNameList != null && proNameList.Count > 0)
            {
                for (int i = 0; i < proNameList.Count; i++)
                {
                    if (dicProNameToRow.ContainsKey(proNameList[i]))
                    {
                        proRowList.Add(dicProNameToRow[proNameList[i]]);
                    }
                }
            }
            // When no child name hits, the first property name containing the key (ignoring case)
            // is used, and only that one row is added. Which row that is depends on the
            // dictionary's key order.
            if (proRowList.Count <= 0)
            {
                string[] tempKeys = new string[dicProNameToRow.Keys.Count];
                dicProNameToRow.Keys.CopyTo(tempKeys, 0);
                foreach (string tempKey in tempKeys)
                {
                    if (tempKey.IndexOf(proKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        proRowList.Add(dicProNameToRow[tempKey]);
                        break;
                    }
                }
            }
            return proRowList;
        }
        /// <summary>
        /// 属性的KeyName
        /// </summary>
        /// <param name="sourcePropRows"></param>
        /// <param name="fromPropertyName"></param>
        /// <returns></returns>
        private DataRow[] GetPropRowsByProKeySearch(DataRow[] sourcePropRows, string fromPropertyName)
        {
            // Mirrors GetPropValueRowsByProKeySearch for property rows. It returns null instead of
            // an empty array, and rows reached through several keys are kept once.
            if (sourcePropRows == null || sourcePropRows.Length == 0 || string.IsNullOrEmpty(fromPropertyName))
            {
                return null;
            }
            IList<string> proKeyList = GetPropertyKeyName(fromPropertyName);
            if (proKeyList.Count <= 0)
            {
                return null;
            }
            Dictionary<string, DataRow> dicSysPropertyRows = new Dictionary<string, DataRow>();
            string proName = string.Empty;
            foreach (DataRow row in sourcePropRows)
            {
                proName = DataConvert.ToString(row["name"]).Trim();
                dicSysPropertyRows[proName] = row;
            }
            IList<DataRow> proRowList = new List<DataRow>();
            IList<DataRow> filterRows = null;
            for (int i = 0; i < proKeyList.Count; i++)
            {
                filterRows = GetPropRowsByOneProKey(dicSysPropertyRows, proKeyList[i]);
                if (filterRows != null && filterRows.Count > 0)
                {
                    for (int j = 0; j < filterRows.Count; j++)
                    {
                        if (!proRowList.Contains(filterRows[j]))
                        {
                            proRowList.Add(filterRows[j]);
                        }
                    }
                }
            }
            if (proRowList.Count > 0)
            {
                DataRow[] rows = new DataRow[proRowList.Count];
                proRowList.CopyTo(rows, 0);
                return rows;
            }
            return null;
        }

        /// <summary>
        /// 是否正确的属性
        /// </summary>
        /// <param name="sysPro"></param>
        /// <param name="proValueDt"></param>
        /// <param name="proValueList"></param>
        /// <returns></returns>
        private bool IsRightProperty(Sys_sysProperty sysPro, DataTable proValueDt, IList<string> proValueList, bool onlyEqual)
        {
            // Reports whether a target property can hold at least one of the given values. strict
            // mode compares trimmed text exactly and case-sensitively, while loose mode accepts
            // containment either way and ignores case.
            if (sysPro == null)
            {
                return false;
            }
            // Nothing can be checked for free-text properties or when there are no values or no
            // value table, so the property is accepted.
            if (sysPro.Valuetype > 1 || proValueList == null || proValueList.Count <= 0 || proValueDt == null || proValueDt.Rows.Count <= 0)
            {
                return true;
            }
            if (sysPro.Sysid == 9 && sysPro.Issellpro)
            {//鞋子尺码,鞋子是系统其它分类,但是现在被定义在通用分类中
                return true;
            }
            // A list-backed property with no value rows at all is rejected.
            DataRow[] rows = proValueDt.Select("propertyId=" + sysPro.Id.ToString());
            if (rows.Length == 0)
            {
                return false;
            }
            string proValueName = string.Empty;
            for (int i = 0; i < rows.Length; i++)
            {
                proValueName = DataConvert.ToString(rows[i]["name"]).Trim();
                if (onlyEqual)
                {
                    for (int j = 0; j < proValueList.Count; j++)
                    {
                        if (proValueList[j].Trim() == proValueName)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < proValueList.Count; j++)
                    {
                        // A blank entry, either a target value or an input value that is empty
                        // after trimming, makes this test true, because IndexOf of an empty string
                        // returns 0.
                        if (proValueList[j].Trim().IndexOf(proValueName, StringComparison.OrdinalIgnoreCase) >= 0 || proValueName.IndexOf(proValueList[j].Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 过滤属性
        /// </summary>
        /// <param name="sysProList"></param>
        /// <param name="proValueDt"></param>
        /// <param name="proValueList"></param>
        /// <returns></returns>
        private IList<Sys_sysProperty> FilterPropertys(IList<Sys_sysProperty> sysProList, DataTable proValueDt, IList<string> proValueList, Dictionary<Int32, Sys_sysProperty> dicNotMatchValuePro)
        {
            // Two passes. If any candidate passes the strict value test, all strict passers are
            // returned and nothing is recorded. Only when none pass does the loose pass run, and
            // its failures are written into dicNotMatchValuePro by id. For example, input xl fails
            // strict against XL but passes loosely.
            IList<Sys_sysProperty> filterList = new List<Sys_sysProperty>();
            if (sysProList == null || sysProList.Count <= 0)
            {
                return filterList;
            }
            Sys_sysProperty proTemp = null;
            for (int i = 0; i < sysProList.Count; i++)
            {
                proTemp = sysProList[i];
                if (IsRightProperty(proTemp, proValueDt, proValueList, true))
                {
                    filterList.Add(proTemp);
                }
            }
            if (filterList.Count > 0)
            {
                return filterList;
            }
            for (int i = 0; i < sysProList.Count; i++)
            {
                proTemp = sysProList[i];
                if (IsRightProperty(proTemp, proValueDt, proValueList, false))
                {
                    filterList.Add(proTemp);
                }
                else
                {
                    dicNotMatchValuePro[proTemp.Id] = proTemp;
                }
            }
            return filterList;
        }
        /// <summary>
        /// 获取语言相似度
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="isCaseSensitive">是否区分大小写</param>
        /// <returns></returns>
        private double GetSimilarScore(string str1, string str2, bool isCaseSensitive)
        {
            // Returns the mean of the LCS helper's score and the Damerau-Levenshtein score for the
            // two strings. GetMatchRow compares this mean with 0.9 in strict mode and 0.6 as its
            // last fallback.
            double score1 = 0;
            LCS lcs = new LCS();
            lcs.GetLCS(str1, str2, out score1, isCaseSensitive);
            double score2 = 0;
            StringSimilar.DamerauLevenshteinDistance(str1, str2, out score2, isCaseSensitive);
            return (score1 + score2) / 2;
        }

        /// <summary>
        /// 获取匹配的行
        /// </summary>
        /// <param name="dtRows"></param>
        /// <param name="columnName"></param>
        /// <param name="inputStr"></param>
        /// <param name="onlyEqual">只要求等于</param>
        /// <param name="allowReturnOther">允许返回其它属性</param>
        /// <returns></returns>
        private DataRow GetMatchRow(DataRow[] dtRows, string columnName, string inputStr, bool onlyEqual, bool allowReturnOther, out bool isOther)
        {
            // isOther is set to true only where the catch-all row is returned as the fallback.
            // Every other return leaves it false.
            isOther = false;
            if (string.IsNullOrEmpty(inputStr))
            {
                return null;
            }

            if (dtRows == null || dtRows.Length == 0)
            {
                return null;
            }
            //优先查询“其它”属性,被调用函数根据其它属性生成目标值；
            DataRow otherProRow = null;
            string proValueTemple = string.Empty;
            // The first row whose trimmed name contains 其他, 其它 or 自定义 is kept aside. While such a
            // row exists, the single-candidate containment shortcuts below are disabled, and only
            // equality steps can return early.
            for (int i = 0; i < dtRows.Length; i++)
            {
                proValueTemple = DataConvert.ToString(dtRows[i][columnName]).Trim();
                if (IsOtherValue(proValueTemple))
                {
                    otherProRow = dtRows[i];
                    break;
                }
            }

            // The input is trimmed, has its spaces removed and is lowercased. For example, Navy
            // Blue becomes navyblue. Target names get the same treatment below, so the comparisons
            // ignore case and spaces.
            inputStr = inputStr.Trim().Replace(" ", "").ToLower();

            //全匹配
            Dictionary<string, DataRow> dicValueToRow = new Dictionary<string, DataRow>();
            DataRow highestScoreRow = null;
            double highestScore = 0;
            double tempScore = 0;
            // An exact normalized match returns the first such row in input order. Every non-empty
            // row is also indexed by its normalized name, with later duplicates overwriting
            // earlier ones. The best similarity score is tracked too, and because the comparison
            // is strictly greater, the earliest row keeps a tie.
            for (int i = 0; i < dtRows.Length; i++)
            {
                string valueTemp = DataConvert.ToString(dtRows[i][columnName]).Trim().Replace(" ", "").ToLower();
                if (string.IsNullOrEmpty(valueTemp))
                {
                    continue;
                }
                if (valueTemp == inputStr)
                {
                    return dtRows[i];
                }
                dicValueToRow[valueTemp] = dtRows[i];
                tempScore = GetSimilarScore(valueTemp, inputStr, false);
                if (tempScore > highestScore)
                {
                    highestScore = tempScore;
                    highestScoreRow = dtRows[i];
                }
            }
            //包含匹配
            IList<DataRow> rowsTemp = new List<DataRow>();
            string matchKey = string.Empty;
            foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow)
            {
                matchKey = kvp.Key;
                if (inputStr.IndexOf(matchKey) >= 0 || matchKey.IndexOf(inputStr) >= 0)
                {
                    rowsTemp.Add(kvp.Value);
                }
            }
            if (rowsTemp.Count == 1 && otherProRow == null)
            {//符合条件的属性值只有唯一一个,直接返回
                return rowsTemp[0];
            }

            //去其它字符_匹配
            string proValueInputTemple = inputStr.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("：", "").Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("（", "").Replace("）", "").Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", "");
            string keyValue = string.Empty;
            Dictionary<string, DataRow> dicValueToRow2 = new Dictionary<string, DataRow>();

            foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow)
            {
                keyValue = kvp.Key.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("：", "").Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("（", "").Replace("）", "").Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", "");
                if (string.IsNullOrEmpty(keyValue))
                {
                    continue;
                }
                if (proValueInputTemple == keyValue)
                {
                    return kvp.Value;
                }
                dicValueToRow2[keyValue] = kvp.Value;
            }
            //目标属性值包含原始属性值
            IList<DataRow> rowsTemp2 = new List<DataRow>();
            matchKey = string.Empty;
            foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow2)
            {
                matchKey = kvp.Key;
                if (proValueInputTemple.IndexOf(matchKey) >= 0 || matchKey.IndexOf(proValueInputTemple) >= 0)
                {
                    rowsTemp2.Add(kvp.Value);
                }
            }
            if (rowsTemp2.Count == 1 && otherProRow == null)
            {//包含关系准确
                return rowsTemp2[0];
            }
            //“_”分离后,中文匹配
            string chineseStr = GetChineseStr(proValueInputTemple);
            string englishStr = GetEnglishStr(proValueInputTemple);
            string englishAndChineseStr = englishStr + chineseStr;
            string proEnglishAndChineseStr = string.Empty;
            Dictionary<string, DataRow> dicValueToRow3 = new Dictionary<string, DataRow>();
            foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow2)
            {
                proEnglishAndChineseStr = GetEnglishStr(kvp.Key) + GetChineseStr(kvp.Key);
                if (string.IsNullOrEmpty(keyValue))
                {
                    continue;
                }
                if (englishAndChineseStr == proEnglishAndChineseStr)
                {
                    return kvp.Value;
                }
                dicValueToRow3[proEnglishAndChineseStr] = kvp.Value;
            }
            //目标属性值包含原始属性值
            IList<DataRow> rowsTemp3 = new List<DataRow>();
            foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow3)
            {
                matchKey = kvp.Key;
                if (englishAndChineseStr.IndexOf(matchKey) >= 0 || matchKey.IndexOf(englishAndChineseStr) >= 0)
                {
                    rowsTemp3.Add(kvp.Value);
                }
            }
            if (rowsTemp3.Count == 1 && otherProRow == null)
            {//包含关系准确
                return rowsTemp3[0];
            }
            // The last test that can return here compares Chinese parts only. Rows without Chinese
            // are skipped, so an input with no Chinese characters cannot match in this step.
            rowsTemp3.Clear();
            foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow3)
            {
                proEnglishAndChineseStr = GetChineseStr(kvp.Key);
                if (string.IsNullOrEmpty(proEnglishAndChineseStr))
                {
                    continue;
                }
                if (chineseStr == proEnglishAndChineseStr)
                {
                    return kvp.Value;
                }
            }
            //只剩下一个属性时返回此属性
            if (rowsTemp3.Count == 1)
            {
                return rowsTemp3[0];
            }
            //属性匹配严格
            if (onlyEqual)
            {
                if (highestScore > 0.9)
                {
                    return highestScoreRow;
                }
                else
                {
                    return null;
                }
            }
            // In loose mode the catch-all row outranks the split search and the 0.6 similarity
            // fallback.
            if (otherProRow != null)
            {//当所有属性匹配失败,返回其它属性
                isOther = true;
                return otherProRow;
            }
            //多级匹配
            string[] strTemp = inputStr.Split(new char[] { ' ', '/', '\\', ':', '(', ')', '-', '（', '）', '：', '、', '【', '】', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);

            if (strTemp != null && strTemp.Length > 1)
            {
                for (int i = 0; i < strTemp.Length; i++)
                {
                    foreach (KeyValuePair<string, DataRow> kvp in dicValueToRow2)
                    {
                        proValueTemple = kvp.Key;
                        if (proValueTemple.IndexOf(strTemp[i], StringComparison.OrdinalIgnoreCase) >= 0 || strTemp[i].IndexOf(proValueTemple, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return kvp.Value;
                        }
                    }
                }
            }
            //返回仅有的一个匹配项
            if (rowsTemp3 != null && rowsTemp3.Count >= 1)
            {
                return rowsTemp3[0];
            }
            // The last resort is the most similar row, when its score is above 0.6. Otherwise the
            // result is null.
            if (highestScore > 0.6)
            {
                return highestScoreRow;
            }
            return null;
        }

        /// <summary>
        /// 获取英文项
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetEnglishStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Removes the Chinese characters, then spaces, slashes, pipes and both kinds of round
            // brackets. The result is what callers treat as the English part.
            return GetNoChineseStr(str).Replace("/", "").Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("（", "").Replace("）", "");
        }
        /// <summary>
        /// 获取非中文部分
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetNoChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Removes every run of characters in the U+4E00 to U+9FA5 range. A new Regex is built
            // on each call.
            Regex reg = new Regex(@"[\u4e00-\u9fa5]+");
            return reg.Replace(str, "");
        }
        /// <summary>
        /// 获取中文部分
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            Regex reg = new Regex(@"[\u4e00-\u9fa5]+");
            // Concatenates every run of characters in that range, in order. For example, a红b色
            // gives 红色, and text with no such characters gives an empty string.
            MatchCollection matchCol = reg.Matches(str, 0);
            if (matchCol.Count <= 0)
            {
                return string.Empty;
            }
            string value = string.Empty;
            for (int i = 0; i < matchCol.Count; i++)
            {
                value += matchCol[i].Value;
            }
            return value;
        }

        /// <summary>
        /// 判断是否属于其它属性
        /// </summary>
        /// <param name="valueStr"></param>
        /// <returns></returns>
        private bool IsOtherValue(string valueStr)
        {
            if (string.IsNullOrEmpty(valueStr))
            {
                return false;
            }
            // This is a substring test, so any value merely containing one of these words counts
            // as a catch-all, for example 其他颜色.
            if (valueStr.IndexOf("其他") >= 0 || valueStr.IndexOf("其它") >= 0 || valueStr.IndexOf("自定义") >= 0)
            {
                return true;
            }
            return false;
        }

    }
}
