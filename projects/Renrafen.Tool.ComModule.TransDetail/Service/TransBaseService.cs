/*
 * Converts a source item's property list into property entries for a target system, shop and sort,
 * using the ToolServer.ProductData lookups for properties, values and stored defaults.
 * BaseTransProductProperty drives the work. It maps each source property to a target property,
 * picks target values (GetMatchSellProValue for sell targets, value conversion otherwise) and
 * hands them to AddSpPropertyBySysProValueList, which fills dictionaries and lists shared by
 * reference. Candidate targets left over are retried by GetSpPropertyByUnOpePro.
 * GetSpPropertyByItemName then guesses values for still unmatched top-level properties from the
 * item name and the item's sort name. Because dicMatchSysSysPro, toPropertyDic and
 * dicProIdWithValueAndSpProperty are shared across all these calls, the order of the calls decides
 * which target wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.TransDetail.IService;
using System.Data;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    public class TransBaseService : CommonBaseService
    {
        /// <summary>
        /// Set once by the constructor; used here to read the source item's properties and, in
        /// GetSpPropertyByItemName, the item's system sort.
        /// </summary>
        private ICommonTransDetailDao _commonDao = null;
        public TransBaseService(ICommonTransDetailDao commonDao)
        {
            _commonDao = commonDao;
            // The same dao is also handed to RegisterDao on the CommonBaseService base class,
            // whose behaviour is defined there.
            RegisterDao(_commonDao);
        }

        /// <summary>
        /// Virtual, so a derived service can replace how an item's source properties are read; this
        /// version returns whatever the dao returns for itemId.
        /// </summary>
        protected virtual IList<Sp_property> GetItemSpPropertyList(int itemId)
        {
            return _commonDao.GetItemProperties(itemId);
        }

        /// <summary>
        /// Returns an empty string for null or empty input; otherwise trims the name and strips
        /// every occurrence of each substring in the fixed list below.
        /// </summary>
        public string FilterPaipaiName(string ordiName)
        {
            if (string.IsNullOrEmpty(ordiName))
            {
                return string.Empty;
            }
            else
            {
                // Each Replace is ordinal and case-sensitive, so the Latin entries are removed
                // only in lowercase. Trimming happens before the removals, so spaces left beside a
                // removed word stay. A longer entry is listed before the shorter entry it
                // contains, so the longer one is removed whole instead of leaving a remnant.
                return ordiName.Trim().Replace("淘宝", "").Replace("taobao", "")
                                     .Replace("一淘", "").Replace("ebao", "")
                                     .Replace("聚划算", "").Replace("淘金币", "")
                                     .Replace("阿里巴巴", "").Replace("阿里", "")
                                     .Replace("ixvonex", "").Replace("集分宝", "")
                                     .Replace("天猫", "").Replace("tmall", "");
            }
        }

        /// <param name="dicSourceProNameAndDesProName">销售属性名与目标属性名关系</param>
        /// <param name="dicFidWithValueAndProIdWithProValueId">属性值与Id:值Id  父属性值_属性名称，父属性值及值Id</param>
        public IList<Sp_property> BaseTransProductProperty(IList<Sp_property> spPropertyList,
            int fromProductId, int toSysId, int toShopId, int toSortId, string itemName, 
            out Dictionary<string, string> dicSourceProNameAndDesProName, out Dictionary<string,string> dicDesProNameAndPic,
            out Dictionary<string, string> dicFidWithValueAndProIdWithProValueId
            , out Dictionary<string, ToolBox.DbEntity.Sys_sysProperty> dicSourceProKeyAndDesProName)
        {
            // The returned list. The item-number branch and GetSpPropertyByItemName write to it
            // directly, and the end of the method appends the dictionary entries and the filtered
            // default values.
            IList<Sp_property> defaultValueList = new List<Sp_property>();
            // Keyed by target property id plus "_" plus value for single values, or by id plus "_"
            // alone when several plain values are merged. A repeated id and value overwrites the
            // earlier entry instead of adding a second one.
            Dictionary<string, Sp_property> dicProIdWithValueAndSpProperty = new Dictionary<string, Sp_property>();
            // Receives the parsed product default values from GetDefaultValueList through the ref
            // parameter of AddSpPropertyBySysProValueList; they reach the result only if nothing
            // overrides them at the end.
            IList<Sp_property> listUnMatchValue = new List<Sp_property>();
            // Ids of target properties of type 可选 that received a single value; default values for
            // these ids are dropped at the end.
            List<int> singleProIdList = new List<int>();
            // The out dictionaries are created before the try block, so callers get empty,
            // non-null dictionaries even on the early return or after a logged exception.
            dicSourceProNameAndDesProName = new Dictionary<string, string>();
            dicSourceProKeyAndDesProName = new Dictionary<string, Sys_sysProperty>();
            dicDesProNameAndPic = new Dictionary<string, string>();
            dicFidWithValueAndProIdWithProValueId = new Dictionary<string, string>();
            try
            {
                string spPropertyName = null;
                Sys_sysProperty desPro = null;
                IList<Sys_sysProperty> deoProList = null;
                IList<Sys_sysPropertyValue> desProValueList = null;
                Sys_sysProperty toProperty = null;
                Sys_productDefaultValue defaultSysValue = null;
                // Maps a source system property id to the first target entry built for it. A later
                // source property whose Parentid is such an id is converted relative to that
                // parent's target property id and value.
                Dictionary<int, Sp_property> toPropertyDic = new Dictionary<int, Sp_property>();
                // With no source properties there is nothing to convert, and all out dictionaries
                // stay empty.
                if (spPropertyList == null || spPropertyList.Count == 0)
                {
                    return new List<Sp_property>();
                }

                // First pass, before any matching: for each source entry whose system property is
                // of picture type, the entry's Name is stored under the property's name, so the
                // main loop can later re-key it to the matching text value.
                foreach (var spAttr in spPropertyList)
                {
                    //转换有变化的属性值
                    if (spAttr.SysProperty != null && spAttr.SysProperty.Valuetype == (int)ToolBox.ComModule.SysPropertyValueType.图片)
                    {
                        dicDesProNameAndPic[spAttr.SysProperty.Name] = spAttr.Name;
                        continue;
                    }
                }
                IList<string> toValueList = null;
                Dictionary<int, IList<string>> dicSaveSpIdandName = new Dictionary<int, IList<string>>();
                Sp_property spProperty = null;
                // Groups the names of all source entries by Propertyid, so each conversion call
                // sees every name given for that property. Entries with a non-positive id or an
                // empty name are left out; for example, ids 5, 5, 7 with names A, B, C give
                // 5→[A,B] and 7→[C].
                foreach (var spItem in spPropertyList)
                {
                    spProperty = spItem;
                    if (spProperty.Propertyid <= 0 || string.IsNullOrEmpty(spProperty.Name))
                    {
                        continue;
                    }
                    if (!dicSaveSpIdandName.ContainsKey(spProperty.Propertyid))
                    {
                        toValueList = new List<string>();
                        dicSaveSpIdandName[spProperty.Propertyid] = toValueList;
                    }
                    dicSaveSpIdandName[spProperty.Propertyid].Add(spProperty.Name);
                }
                // Sell properties of the target sort; used only as a fallback when no candidate is
                // found for a source sell entry.
                IList<Sys_sysProperty> sellProList = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSellPropertyBySortId(toSortId);

                //存放有效的销售属性【目标的经营属性和销售属性】
                Dictionary<int, Sys_sysProperty> dicMatchSysSysPro = new Dictionary<int, Sys_sysProperty>();


                //销售属性和销售属性值的选择在这里处理，自定义的属性值要存入特有的属性文件当中
                Dictionary<int, Sys_sysProperty> dicSourceSaleProIdWithDesPro = new Dictionary<int, Sys_sysProperty>();

                //存放需要匹配属性值的额销售属性集合
                Dictionary<Sys_sysProperty, IList<string>> dicUnOpePro = new Dictionary<Sys_sysProperty, IList<string>>();
                // Main pass: each source entry is converted on its own, but earlier iterations
                // affect later ones through dicMatchSysSysPro, dicSourceSaleProIdWithDesPro and
                // toPropertyDic.
                foreach (var spAttr in spPropertyList)
                {
                    spProperty = spAttr;
                    toValueList = new List<string>();
                    // When the id was grouped, toValueList is the very list stored in
                    // dicSaveSpIdandName rather than a copy, so the Add in the item-number branch
                    // also lands in that stored list. For ungrouped ids it is a fresh empty list.
                    if (dicSaveSpIdandName.ContainsKey(spProperty.Propertyid))
                    {
                        toValueList = dicSaveSpIdandName[spProperty.Propertyid];
                    }
                    
                    //获取目标类目中的该属性
                    desPro = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyById(spProperty.Propertyid);

                    //如果是货号则直接选择，不需要类目转换
                    if (desPro == null)
                    {
                        // A source property that GetPropertyById does not know is kept only when
                        // its name contains 货号; it is then converted by name into the target sort.
                        // Every other unknown property is skipped.
                        if (spProperty.Name.Contains("货号"))
                        {
                            toValueList.Add(spProperty.Value);
                            // Passes 0 and null for the parent id and value, as the non-parent
                            // conversions below also do.
                            deoProList = Renrafen.ToolBox.Tool.ToolServer.ProductData.ConvertPropertyToOtherSortByProName(spProperty.Name, toValueList, toSortId, 0, null);
                            if (deoProList != null && deoProList.Count > 0)
                            {
                                Sys_sysProperty itemNoPro = deoProList[0];
                                // Only the first converted property is used, and only when it is
                                // of text type. Its entry carries the source Value unchanged, has
                                // Issellpro 0 and goes straight into the result, bypassing the
                                // dictionaries.
                                if (itemNoPro.Valuetype == (int)ToolBox.ComModule.SysPropertyValueType.文本)
                                {
                                    Sp_property itemNoProperty = new Sp_property();
                                    itemNoProperty.Propertyid = itemNoPro.Id;
                                    itemNoProperty.Shopid = toShopId;
                                    itemNoProperty.Sysid = toSysId;
                                    itemNoProperty.Issellpro = 0;
                                    itemNoProperty.Name = itemNoPro.Name;
                                    itemNoProperty.Value = spProperty.Value;
                                    defaultValueList.Add(itemNoProperty);
                                }
                            }
                        }
                        continue;
                    }
                    else
                    {
                        //属性名为空则按属性值处理
                        if (string.IsNullOrEmpty(spProperty.Name))
                        {
                            // An empty name falls back to the value. The grouping pass already
                            // skipped this entry, so its toValueList does not contain that value.
                            spProperty.Name = spProperty.Value;
                        }
                        //淘宝相册处理：如果是图片类型的文本，则将其对应的属性值转换掉
                        if (spProperty.Issellpro == (int)ToolBox.BasicClass.IsAndNo.是 && desPro.Valuetype ==
                            (int)ToolBox.ComModule.SysPropertyValueType.自定义)
                        {
                            // For a sell entry whose target is of 自定义 type, this finds the
                            // text-type entry with the same property name. The picture recorded in
                            // the first pass is then moved from the property-name key to that
                            // entry's value, so the picture follows the value.
                            foreach (var proValue in spPropertyList)
                            {
                                if (proValue.SysProperty != null && proValue.SysProperty.Valuetype ==
                                    (int)ToolBox.ComModule.SysPropertyValueType.文本 && proValue.SysProperty.Name.Equals(spProperty.Name))
                                {
                                    string valueTempName = proValue.Value;
                                    if (string.IsNullOrEmpty(valueTempName))
                                    {
                                        continue;
                                    }
                                    if (dicDesProNameAndPic.ContainsKey(spProperty.Name))
                                    {
                                        // The new key is suffixed with the text property's
                                        // Parentprovalueid when that converts to a non-empty
                                        // string. For example, value V with Parentprovalueid 12 is
                                        // keyed "V12"; otherwise it is keyed plain "V".
                                        string perUserId = proValue.SysProperty != null ? DataConvert.ToString(proValue.SysProperty.Parentprovalueid) :
                                            string.Empty;
                                        if (!string.IsNullOrEmpty(perUserId))
                                        {
                                            dicDesProNameAndPic[valueTempName + perUserId] = dicDesProNameAndPic[spProperty.Name];
                                        }
                                        else
                                        {
                                            dicDesProNameAndPic[valueTempName] = dicDesProNameAndPic[spProperty.Name];
                                        }
                                        // Removing the name key means only the first matching text
                                        // entry can take the picture; later sell entries with the
                                        // same name find no key to move.
                                        dicDesProNameAndPic.Remove(spProperty.Name);
                                    }
                                    // Stops at the first text entry with a non-empty value,
                                    // whether or not a picture was moved.
                                    break;
                                }
                            }
                        }
                        //是否有父类的关系映射
                        if (toPropertyDic.ContainsKey(desPro.Parentid))
                        {
                            // The parent of this source property already produced a target entry,
                            // so the conversion is constrained by that parent's target property id
                            // and value.
                            var fatherSpPropertyValue = toPropertyDic[desPro.Parentid];
                            deoProList = Renrafen.ToolBox.Tool.ToolServer.ProductData.ConvertPropertyToOtherSort
                                (desPro.Id, toValueList, toSortId, fatherSpPropertyValue.Propertyid, fatherSpPropertyValue.Value);
                        }
                        else
                        {
                            //如果销售属性被选择则直接转换对应的销售属性
                            if (dicSourceSaleProIdWithDesPro.ContainsKey(desPro.Id))
                            {

                                // An earlier entry with the same source property already picked a
                                // target. Reusing it as the only candidate keeps later values of
                                // this property on that same target; other value types run the
                                // conversion again.
                                deoProList = new List<Sys_sysProperty>();
                                Sys_sysProperty hasSelectPro = dicSourceSaleProIdWithDesPro[desPro.Id];
                                if (hasSelectPro.Valuetype == 1)//如果已选销售属性是自定义则一定要用
                                {
                                    deoProList = new List<Sys_sysProperty>();
                                    deoProList.Add(dicSourceSaleProIdWithDesPro[desPro.Id]);
                                }
                                else
                                {
                                    deoProList = Renrafen.ToolBox.Tool.ToolServer.ProductData.ConvertPropertyToOtherSort
                                        (desPro.Id, toValueList, toSortId, 0, null);
                                }
                            }
                            else
                            {
                                // No parent and no earlier choice: plain conversion by id using
                                // all grouped names.
                                deoProList = Renrafen.ToolBox.Tool.ToolServer.ProductData.ConvertPropertyToOtherSort
                                (desPro.Id, toValueList, toSortId, 0, null);
                            }
                        }

                        //如果用原属性无法匹配则找目标属性当中的属性名称相同的属性即可
                        if ((deoProList == null || deoProList.Count == 0) && spProperty.Issellpro == (int)ToolBox.BasicClass.IsAndNo.是)
                        {
                            // Fallback for sell entries only: this takes the first target sell
                            // property whose name shares a keyword with the source name, as judged
                            // by IsSameUseSellPro.
                            foreach (var sysProbut in sellProList)
                            {
                                if (IsSameUseSellPro(desPro.Name, sysProbut.Name))
                                {
                                    deoProList = new List<Sys_sysProperty>() { sysProbut };
                                    break;
                                }
                            }
                        }

                        // A source property with no candidate at all is dropped.
                        if (deoProList == null || deoProList.Count == 0)
                        {
                            continue;
                        }
                        toProperty = null;
                        //遍历转换后的集合查找一个未被使用的属性
                        foreach (var sysPro in deoProList)
                        {
                            // Picks the first candidate that is either of 自定义 type (which may be
                            // reused) or of another type not yet matched. For example, candidates
                            // [A matched text, B unmatched text] yield B.
                            if (sysPro.Valuetype == (int)ToolBox.ComModule.SysPropertyValueType.自定义 ||
                                (!dicMatchSysSysPro.ContainsKey(sysPro.Id) && sysPro.Valuetype !=
                                                   (int)ToolBox.ComModule.SysPropertyValueType.自定义))
                            {
                                toProperty = sysPro;
                                break;
                            }
                        }
                        //源属性不能被目标属性匹配则跳出，进行下一个属性匹配
                        if (toProperty == null)
                        {
                            // If every candidate is already taken, this source entry adds nothing.
                            continue;
                        }
                        // The chosen target is taken out of the candidate list, so the loop below
                        // only sees the alternatives.
                        deoProList.Remove(toProperty);

                        //销售属性则直接保存，不是的话放进未保存的集合
                        dicSourceSaleProIdWithDesPro[desPro.Id] = toProperty;

                        //转换后的子集中已经被【拍拍的属性转换相关的属性也做了匹配】设置的属性禁止再被目标属性设置
                        for (int i = 0; i < deoProList.Count; i++)
                        {
                            // Each alternative that is unmatched or of 自定义 type is queued in
                            // dicUnOpePro with this source name, so GetSpPropertyByUnOpePro can
                            // try it later if it stays unmatched.
                            if (!dicMatchSysSysPro.ContainsKey(deoProList[i].Id) || deoProList[i].Valuetype ==
                                (int)ToolBox.ComModule.SysPropertyValueType.自定义)
                            {
                                Sys_sysProperty hasValuePro = null;
                                IList<string> spPropertyNameList = null;
                                foreach (var valuePro in dicUnOpePro)
                                {
                                    // Existing keys are found by comparing Id, so different
                                    // objects for the same target id share one name list.
                                    if (valuePro.Key.Id == deoProList[i].Id)
                                    {
                                        hasValuePro = valuePro.Key;
                                        spPropertyNameList = valuePro.Value;
                                        break;
                                    }
                                }
                                // The first time a target id is queued, the candidate object
                                // itself becomes the key.
                                if (hasValuePro == null)
                                {
                                    hasValuePro = deoProList[i];

                                    spPropertyNameList = new List<string>();
                                    dicUnOpePro[hasValuePro] = spPropertyNameList;
                                }
                                spPropertyNameList.Add(spProperty.Name);
                            }
                        }

                        // Only sell targets are recorded in the two out mappings, keyed by the
                        // source Propertykeys and by the source system property name. A later
                        // entry with the same key overwrites the earlier mapping.
                        if (toProperty.Issellpro)
                        {
                            dicSourceProKeyAndDesProName[spProperty.Propertykeys] = toProperty;
                            dicSourceProNameAndDesProName[desPro.Name] = toProperty.Name;
                        }

                        // The source name, or the value fallback set above, is what the value
                        // matching below compares against.
                        spPropertyName = spProperty.Name;

                        desProValueList = null;

                        
                        if (toProperty.Issellpro)
                        {

                            // Sell target: first try to pick one of its defined values by text
                            // similarity.
                            var sellProValueList = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(toProperty.Id);

                            // isColor is true when the source system property's name contains 颜.
                            // GetMatchSellProValue then skips its two plain containment stages.
                            var hitSellProValue = GetMatchSellProValue(sellProValueList, spPropertyName, desPro.Name.IndexOf("颜") >= 0,
                                                 toSysId);
                            // A similarity hit yields exactly one target value.
                            if (hitSellProValue != null)
                            {
                                desProValueList = new List<Sys_sysPropertyValue>() { hitSellProValue };
                            }
                            else if(toSysId!=(int)SpConstant.淘宝类目编号)
                            {
                                // With no similarity hit, any target system other than
                                // SpConstant.淘宝类目编号 falls back to converting by name and value.
                                // The out default value is not used here.
                                desProValueList = Renrafen.ToolBox.Tool.ToolServer.ProductData.
                                    ConvertPropertyValueToOtherProperty(spPropertyName, spProperty.Value, toProperty.Id,
                                                                                out defaultSysValue);
                            }
                            else
                            {
                                // For SpConstant.淘宝类目编号, an unmatched sell value produces no
                                // entry.
                                desProValueList = new List<Sys_sysPropertyValue>(); 
                            }

                           
                        }
                        else
                        {
                            // Non-sell target: the source name and value are converted directly
                            // into the target property's values.
                            if (desProValueList == null || desProValueList.Count == 0)
                            {
                                desProValueList = Renrafen.ToolBox.Tool.ToolServer.ProductData.
                                    ConvertPropertyValueToOtherProperty(spPropertyName, spProperty.Value, toProperty.Id,
                                                                                out defaultSysValue);
                            }

                        }


                        // No target values means the entry is skipped. The choice recorded in
                        // dicSourceSaleProIdWithDesPro above still stands for later entries with
                        // the same source id.
                        if (desProValueList == null || desProValueList.Count == 0)
                        {
                            continue;
                        }
                        //保存找到的销售属性集合【只保存匹配的属性】
                        if (!dicMatchSysSysPro.ContainsKey(toProperty.Id))
                        {
                            // Marking the target as matched stops later source entries from
                            // picking it, unless it is of 自定义 type.
                            dicMatchSysSysPro[toProperty.Id] = toProperty;
                        }

                        //循环加入属性到目标的商品属性中
                        AddSpPropertyBySysProValueList(toSysId, toShopId, desProValueList, toProperty, dicProIdWithValueAndSpProperty, ref listUnMatchValue, spPropertyName, toPropertyDic, singleProIdList,
                            desPro, dicMatchSysSysPro, dicFidWithValueAndProIdWithProValueId, spProperty);
                    }
                }
                // After the main pass, the queued alternatives are retried. The last iteration's
                // desProValueList, toProperty, spPropertyName and desPro are passed along; the
                // callee overwrites the first three for each queued target, while desPro arrives
                // as sourceSysPro.
                GetSpPropertyByUnOpePro(dicUnOpePro, toSysId, toShopId, desProValueList, toProperty, dicProIdWithValueAndSpProperty, ref listUnMatchValue, spPropertyName, toPropertyDic, singleProIdList,
                            desPro, dicMatchSysSysPro,dicFidWithValueAndProIdWithProValueId);
                //通过商品名称获取相关属性
                GetSpPropertyByItemName(itemName, fromProductId, toSysId, toSortId,  dicMatchSysSysPro, defaultValueList, dicSourceProKeyAndDesProName);
                // Before this, item-name guesses were written straight into defaultValueList,
                // covering only properties missing from dicMatchSysSysPro. The converted entries
                // are appended after them in dictionary enumeration order.
                Sp_property addProperty = null;
                foreach (var spPropertyChie in dicProIdWithValueAndSpProperty.Values)
                {
                    addProperty = spPropertyChie;
                    defaultValueList.Add(addProperty);
                }
                foreach (var spProList in listUnMatchValue)
                {
                    // A default value is dropped when its property id received a single 可选 value,
                    // or when an entry with the same id_value key already exists; for example, a
                    // default for 30 with value red is skipped if 30_red came from conversion.
                    addProperty = spProList;
                    if (singleProIdList.Contains(addProperty.Propertyid) ||
                        dicProIdWithValueAndSpProperty.ContainsKey((addProperty.Propertyid) + "_" + (addProperty.Value)))
                    {
                        continue;
                    }
                    defaultValueList.Add(addProperty);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown; the caller gets whatever
                // defaultValueList held at that point, which may be partial.
                CommonUtil.Log.WriteLog(ex);
            }
            return defaultValueList;
        }

        /// <summary>
        /// Retries the target properties queued in dicUnOpePro. For each queued target that is
        /// neither a sell property nor already matched, each queued source name is converted in
        /// turn with an empty value. The first name that yields values is added through
        /// AddSpPropertyBySysProValueList, and the target is marked matched.
        /// </summary>
        private void GetSpPropertyByUnOpePro(Dictionary<Sys_sysProperty, IList<string>> dicUnOpePro,
            int toSysId, int toShopId, IList<Sys_sysPropertyValue> listDesProValue, Sys_sysProperty desPro, Dictionary<string, Sp_property> dicProIdWithValueAndSpProperty,
            ref IList<Sp_property> defaultValueList, string spPropertyName, Dictionary<int, Sp_property> toPropertyDic, List<int> singleProIdList, Sys_sysProperty sourceSysPro,
            Dictionary<int, Sys_sysProperty> dicMatchDesSysPro, Dictionary<string, string> dicFidWithValueAndProIdWithProValueId)
        {
            Sys_productDefaultValue defaultSysValue = null;
            if (dicUnOpePro.Count > 0)
            {
                IList<string> listSpPropertyName = null;
                foreach (var proList in dicUnOpePro)
                {
                    desPro = proList.Key;
                    // Sell targets are never filled from the queue.
                    if (desPro.Issellpro)
                    {
                        continue;
                    }
                    // The check is made when the queued entry is reached, so a target matched
                    // earlier in this same loop is also skipped.
                    if (dicMatchDesSysPro.ContainsKey(desPro.Id))
                    {
                        continue;
                    }
                    listSpPropertyName = proList.Value;
                    for (int i = 0; i < listSpPropertyName.Count; i++)
                    {
                        listDesProValue = Renrafen.ToolBox.Tool.ToolServer.ProductData.
                         ConvertPropertyValueToOtherProperty(listSpPropertyName[i], string.Empty, desPro.Id,
                                                                     out defaultSysValue);
                        spPropertyName = listSpPropertyName[i];
                        if (listDesProValue != null && listDesProValue.Count > 0)
                        {
                           
                            // Passing null for the source entry means no entry is written to
                            // dicFidWithValueAndProIdWithProValueId here.
                            AddSpPropertyBySysProValueList(toSysId, toShopId, listDesProValue, desPro, dicProIdWithValueAndSpProperty, ref defaultValueList, spPropertyName, toPropertyDic, singleProIdList,
                          sourceSysPro, dicMatchDesSysPro, dicFidWithValueAndProIdWithProValueId,null);

                            // AddSpPropertyBySysProValueList marks the value's property ids, which
                            // may differ from desPro.Id, so the queued target id is marked here as
                            // well.
                            if (!dicMatchDesSysPro.ContainsKey(desPro.Id))
                            {
                                dicMatchDesSysPro[desPro.Id] = desPro;
                            }
                            // Only the first source name that yields values is used for each
                            // target.
                            break;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 通过商品名称获取属性
        /// </summary>
        /// <param name="dicSourceProKeyAndDesProName">销售属性key与目标属性对应关系</param>
        public void GetSpPropertyByItemName(string itemName, int fromProductId,
             int toSysId, int toSortId, Dictionary<int, Sys_sysProperty> dicMatchSysSysPro, IList<Sp_property> toList,
             Dictionary<string, Sys_sysProperty> dicSourceProKeyAndDesProName)
        {
            // Collects the distinct ids of target sell properties already chosen for source sell
            // keys, so the name-based guess never adds a second value for them.
            List<int> listTempProId = new List<int>();
            if (dicSourceProKeyAndDesProName != null && dicSourceProKeyAndDesProName.Count > 0)
            {
                foreach (var sourceGroup in dicSourceProKeyAndDesProName)
                {
                    if (sourceGroup.Value != null && !listTempProId.Contains(sourceGroup.Value.Id))
                    {
                        listTempProId.Add(sourceGroup.Value.Id);
                    }
                }
            }
            // Without an item name, nothing is guessed.
            if (string.IsNullOrEmpty(itemName))
            {
                return;
            }
            Sp_sysSort itemSysSort = null; 
            string itemSortName = string.Empty;
            Sp_property toSpProperty = null;
            // Loads all properties and property values of the target sort once as tables and
            // filters them in memory.
            DataTable allProDt = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyDtBySortId(toSortId);
            DataTable allProValueDt = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValueDtBySortId(toSortId);
            // Only property rows whose levels column equals 1 are considered.
            DataRow[] mainPropertyRowList = allProDt.Select("levels=1");
            if (mainPropertyRowList != null && mainPropertyRowList.Length > 0)
            {
                int proId = 0;
                int valueType = 0;
                string proValue = string.Empty;
                string proValueStartTwo = string.Empty;
                string proValueLastTwo = string.Empty;
                DataRow[] proValueRows = null;
                foreach (var mainProRow in mainPropertyRowList)
                {
                    proId = DataConvert.ToInt(mainProRow["id"]);
                    // Skips properties already matched by conversion and those with a non-positive
                    // id.
                    if (dicMatchSysSysPro.ContainsKey(proId) || proId <= 0)
                    {
                        continue;
                    }
                    valueType = DataConvert.ToInt(mainProRow["valueType"]);
                    // Value types whose numeric value exceeds 自定义 are skipped.
                    if (valueType > (int)ToolBox.ComModule.SysPropertyValueType.自定义)
                    {
                        continue;
                    }
                    //根据属性Id组别记录该属性是否匹配，避免在目标类目中存相同的属性名和属性值对应的属性
                    if (listTempProId.Contains(proId))
                    {
                        continue;
                    }
                    // Sell properties are never guessed from the name.
                    if (DataConvert.ToInt(mainProRow["issellpro"]) == (int)ToolBox.BasicClass.IsAndNo.是)
                    {
                        continue;
                    }
                    // Loads this property's value rows with a filter expression; proId is an int,
                    // so the expression is always a plain number comparison.
                    proValueRows = allProValueDt.Select("propertyId=" + proId);
                    if (proValueRows == null || proValueRows.Length == 0)
                    {
                        continue;
                    }
                    // The item's system sort is read at most once, and only when some property
                    // reaches this point; a null sort or an empty sort name leaves itemSortName
                    // empty.
                    if (itemSysSort == null)
                    {
                        itemSysSort = _commonDao.GetItemSysSort(fromProductId);
                        if (itemSysSort != null)
                        {
                            itemSortName = itemSysSort.Syssortname;
                            if (string.IsNullOrEmpty(itemSortName))
                            {
                                itemSortName = string.Empty;
                            }
                        }
                    }
                    foreach (var proValueRow in proValueRows)
                    {
                        // Keeps only the Chinese characters of the value name. A part longer than
                        // two characters is cut to its first two (proValue) and its last two
                        // (proValueLastTwo); for example, ABCD gives AB and CD. A part of two or
                        // fewer characters is used whole for both.
                        proValue = GetChineseStr(DataConvert.ToString(proValueRow["name"]).Trim());
                        proValueLastTwo = proValue;
                        if (proValue.Length > 2)
                        {
                            proValueLastTwo = proValue.Substring(proValue.Length - 2);
                            proValue = proValue.Substring(0, 2);
                        }
                        // proValueStartTwo holds the value name with its Chinese characters
                        // removed; for example, M码 gives M.
                        proValueStartTwo = GetNoChineseStr(DataConvert.ToString(proValueRow["name"]).Trim());
                        // First test: the leading Chinese part must not be a word that
                        // IsOtherValue reports. It must also occur in the item name, or occur in
                        // or contain the non-empty sort name.
                        if (!string.IsNullOrEmpty(proValue) && !IsOtherValue(proValue) && (itemName.IndexOf(proValue) >= 0 || (!string.IsNullOrEmpty(itemSortName) && (itemSortName.IndexOf(proValue) >= 0 || proValue.IndexOf(itemSortName) >= 0))))
                        {//按宝贝名称和标题名称来限制属性值
                            toSpProperty = new Sp_property();
                            //销售属性和非销售属性都可以转换，ID保持一致
                            toSpProperty.Issellpro = DataConvert.ToBoolean(mainProRow["isSellPro"]) ? (int)ToolBox.BasicClass.IsAndNo.是 : (int)ToolBox.BasicClass.IsAndNo.不是;
                            toSpProperty.Modifytime = DateTime.Now;
                            toSpProperty.Name = DataConvert.ToString(proValueRow["name"]).Trim();
                            toSpProperty.Propertyid = proId;
                            toSpProperty.Propertykeys = DataConvert.ToString(mainProRow["keys"]);
                            toSpProperty.Sysid = toSysId;
                            toSpProperty.Value = DataConvert.ToString(proValueRow["value"]);
                            toList.Add(toSpProperty);
                            // Only the first matching value of a property is added.
                            break;
                        }
                        else
                        {
                            // A Chinese part of two or fewer characters has no separate tail, so
                            // such a value gets no further tests, not even the non-Chinese one.
                            if (proValueLastTwo == proValue)
                            {
                                continue;
                            }
                            // Second test: the same rules applied to the last two Chinese
                            // characters.
                            if (!IsOtherValue(proValueLastTwo) && (itemName.IndexOf(proValueLastTwo) >= 0 || (!string.IsNullOrEmpty(itemSortName) && (itemSortName.IndexOf(proValueLastTwo) >= 0 || proValueLastTwo.IndexOf(itemSortName) >= 0))))
                            {//按宝贝名称和标题名称来限制属性值
                                toSpProperty = new Sp_property();
                                //销售属性和非销售属性都可以转换，ID保持一致
                                toSpProperty.Issellpro = DataConvert.ToBoolean(mainProRow["isSellPro"]) ? (int)ToolBox.BasicClass.IsAndNo.是 : (int)ToolBox.BasicClass.IsAndNo.不是;
                                toSpProperty.Modifytime = DateTime.Now;
                                toSpProperty.Name = DataConvert.ToString(proValueRow["name"]).Trim();
                                toSpProperty.Propertyid = proId;
                                toSpProperty.Propertykeys = DataConvert.ToString(mainProRow["keys"]);
                                toSpProperty.Sysid = toSysId;
                                toSpProperty.Value = DataConvert.ToString(proValueRow["value"]);
                                toList.Add(toSpProperty);
                                break;

                            }
                            // Third test: the non-Chinese remainder only has to occur in the item
                            // name; the sort name is not consulted.
                            if (string.IsNullOrEmpty(proValueStartTwo))
                            {
                                continue;
                            }
                            if (itemName.IndexOf(proValueStartTwo) >= 0)
                            {
                                toSpProperty = new Sp_property();
                                //销售属性和非销售属性都可以转换，ID保持一致
                                toSpProperty.Issellpro = DataConvert.ToBoolean(mainProRow["isSellPro"]) ? (int)ToolBox.BasicClass.IsAndNo.是 : (int)ToolBox.BasicClass.IsAndNo.不是;
                                toSpProperty.Modifytime = DateTime.Now;
                                toSpProperty.Name = DataConvert.ToString(proValueRow["name"]).Trim();
                                toSpProperty.Propertyid = proId;
                                toSpProperty.Propertykeys = DataConvert.ToString(mainProRow["keys"]);
                                toSpProperty.Sysid = toSysId;
                                toSpProperty.Value = DataConvert.ToString(proValueRow["value"]);
                                toList.Add(toSpProperty);
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the text contains 其他, 其它 or 自定义, and false for null or empty text;
        /// values like these are never chosen by the name-based matching.
        /// </summary>
        private bool IsOtherValue(string valueStr)
        {
            if (string.IsNullOrEmpty(valueStr))
            {
                return false;
            }
            if (valueStr.IndexOf("其他") >= 0 || valueStr.IndexOf("其它") >= 0 || valueStr.IndexOf("自定义") >= 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Two property names count as the same when both contain one of the fixed keywords. For
        /// example, 尺码 and 鞋码 both contain 码, so they match. Null or empty names never match.
        /// </summary>
        public bool IsSameUseSellPro(string proName1, string proName2)
        {
            if (string.IsNullOrEmpty(proName1) || string.IsNullOrEmpty(proName2))
            {
                return false;
            }
            string[] sameProArray = new string[] { "颜", "码", "长度", "尺", "套餐", "身高" };
            foreach (var sameName in sameProArray)
            {
                if (proName1.IndexOf(sameName) >= 0 && proName2.IndexOf(sameName) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取产品属性中的默认值
        /// </summary>
        /// <param name="toProductId">目标产品Id</param>
        /// <param name="toSysId">目标体系Id</param>
        /// <param name="toShopId">目标商店Id</param>
        /// <param name="toProName">系统属性名称</param>
        /// <param name="toProValue">系统属性值</param>
        /// <param name="defaultValueList">默认值集合</param>
        private void GetDefaultValueList(int toProductId, int toSysId, int toShopId, string toProName, string toProValue,
            ref IList<Sp_property> defaultValueList)
        {
            // Looks up a stored default for the target property and value;
            // AddSpPropertyBySysProValueList passes the target property id as toProductId. If
            // there is no stored default, nothing is added.
            Sys_productDefaultValue productDefaultValue = Renrafen.ToolBox.Tool.ToolServer.ProductData.
                                                         GetDefaultValue(toProductId, toProValue);
            if (productDefaultValue == null)
            {
                return;
            }
            int cProId = 0;
            string cProValue = null;
            Sp_property toSpProperty = null;
            // Pulls id and value pairs out of the default text. For example,
            // {"id":"prop_20000","vl":"abc"} yields property 20000 with value abc. The lazy groups
            // keep each object separate, and the text must match this exact key order and quoting.
            string regStr = "{\"id\":\"prop_(?<proId>\\d*).*?,\"vl\":\"(?<proValue>.*?)\"}";

            Regex reg = new Regex(regStr);
            System.Text.RegularExpressions.MatchCollection jsonClaimMC = reg.
                                   Matches(productDefaultValue.Defaultvalue);

            // Each match becomes one entry named after the target property. Entries are appended
            // to the list passed by ref, which the caller filters later.
            foreach (System.Text.RegularExpressions.Match mch in jsonClaimMC)
            {
                cProId = DataConvert.ToInt(mch.Groups["proId"].Value);
                cProValue = mch.Groups["proValue"].Value;
                toSpProperty = new Sp_property();
                toSpProperty.Sysid = toSysId;
                toSpProperty.Shopid = toShopId;
                toSpProperty.Propertyid = cProId;
                toSpProperty.Name = toProName;
                toSpProperty.Value = cProValue;
                defaultValueList.Add(toSpProperty);
            }

        }



        /// <summary>
        /// 选择出匹配度最高的销售属性
        /// </summary>
        /// <param name="targetSellProValueList">销售属性集合</param>
        /// <param name="customPropertyValue">自定义属性名称</param>
        public Sys_sysPropertyValue GetMatchSellProValue(IList<Sys_sysPropertyValue> targetSellProValueList, string customPropertyValue, bool isColor, int toSysId)
        {
            // Chooses one target value for a free-text source value in stages and returns the
            // first hit: exact match, then tag matches, then containment matches ranked by name
            // length. It returns null when the list is empty, the text is blank, nothing matches,
            // or the target system is SpConstant.淘宝类目编号 and there is no exact match.
            if(targetSellProValueList==null ||targetSellProValueList.Count<=0)
            {
                return null;
            }
            Sys_sysPropertyValue hitSellProValue = null;
            // Trims every value name in place, so the caller's objects keep the trimmed names;
            // this happens even when the method then returns null.
            foreach (var item in targetSellProValueList)
            {
                hitSellProValue = item;
                hitSellProValue.Name = hitSellProValue.Name.Trim();
            }
            if (string.IsNullOrEmpty(customPropertyValue))
            {
                return null;
            }
            // Lowercased and trimmed, so the comparisons below work on lowercase text; a value
            // made only of spaces returns null.
            customPropertyValue = customPropertyValue.Trim().ToLower();
            if (string.IsNullOrEmpty(customPropertyValue))
            {
                return null;
            }
            hitSellProValue = null;

            // Removes 色 and may append a size alias after a slash, which the tag split below turns
            // into a second tag.
            customPropertyValue = OpeCustomPropertyValue(customPropertyValue);

            //1.先做完全匹配
            foreach (var sellSpPropertyValue in targetSellProValueList)
            {
                // Stage one: exact match after removing 色 from the target name and lowercasing it.
                // For example, target 红色 and source 红色 both become 红 and match.
                hitSellProValue = sellSpPropertyValue;
                string temSellName = hitSellProValue.Name.Replace("色", "");
                if (temSellName.ToLower() == customPropertyValue)
                {
                    hitSellProValue = sellSpPropertyValue;
                    return hitSellProValue;
                }
            }
            // For SpConstant.淘宝类目编号, only an exact match is accepted.
            if (toSysId == (int)SpConstant.淘宝类目编号)
            {
                return null;
            }
            //2.再做预算处理

            //2.2 对目标值的标签做处理
            string[] customPropertyValueTagArray = customPropertyValue.Split(new char[] { '/', '(', ')', '（', '）', ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            // Stage two runs only when the source splits into several tags on slashes, brackets or
            // spaces; a target name equal to any tag wins. For example, 2xl/xxl gives the tags 2xl
            // and xxl, so a target named XXL matches.
            if (customPropertyValueTagArray.Length > 1)
            {
                foreach (var sellSpPropertyValue in targetSellProValueList)
                {
                    hitSellProValue = sellSpPropertyValue;
                    string temSellTruelyName = hitSellProValue.Name.Replace("色", "");
                    foreach (var customValueTag in customPropertyValueTagArray)
                    {
                        string valueTagTemp = customValueTag;
                        if (temSellTruelyName.ToLower() == valueTagTemp)
                        {
                            hitSellProValue = sellSpPropertyValue;
                            return hitSellProValue;
                        }
                    }
                }
            }

            //2.1 对销售属性值做处理
            //如:大红/浅蓝/桔黄(赠送金项链衣夹)
            //则处理为：[大红][浅蓝][桔黄(赠送金项链衣夹)][赠送金项链衣夹]
            foreach (var sellSpPropertyValue in targetSellProValueList)
            {
                // Stage three also splits each target name into tags and compares every tag with
                // every source tag, even when the source has a single tag. For example, target
                // 大红/浅蓝 matches source 浅蓝 on its second tag. Targets with only one tag are not
                // compared here.
                hitSellProValue = sellSpPropertyValue;
                string temSellName = hitSellProValue.Name.Replace("色", "");
                string[] sellTagArray = temSellName.Split(new char[] { '/', '(', ')', '（', '）', ' ' },
                                                            StringSplitOptions.RemoveEmptyEntries);
                if (sellTagArray.Length > 1)
                {
                    foreach (var sellTag in sellTagArray)
                    {
                        string sellTagTemp = sellTag;
                        foreach (var customPropertyValueTag in customPropertyValueTagArray)
                        {
                            string customPropertyValueTagTemp = customPropertyValueTag;
                            if (sellTagTemp.ToLower() == customPropertyValueTagTemp)
                            {
                                hitSellProValue = sellSpPropertyValue;
                                return hitSellProValue;
                            }
                        }
                    }
                }
            }


            //3.获取包含与被包含的最短的属性名与属性值
            IList<Sys_sysPropertyValue> customIncludeSellNameList = new List<Sys_sysPropertyValue>();
            // Stage four builds four candidate lists over every pair of target tag and source tag.
            // A value is added once per matching pair, so it can appear several times; this does
            // not change the length ranking.
            IList<Sys_sysPropertyValue> sellNameIncludeCustomList = new List<Sys_sysPropertyValue>();
            IList<Sys_sysPropertyValue> customChineseIncludeSellNameList = new List<Sys_sysPropertyValue>();
            IList<Sys_sysPropertyValue> sellNameChineseIncludeCustomList = new List<Sys_sysPropertyValue>();
            foreach (var sellProValue in targetSellProValueList)
            {
                hitSellProValue = sellProValue;
                string temSellName = hitSellProValue.Name.Replace("色", "");
                string[] sellTagArray = temSellName.Split(new char[] { '/', '(', ')', '（', '）', ' ' },
                                                            StringSplitOptions.RemoveEmptyEntries);
                foreach (var sellName in sellTagArray)
                {
                    string sellNameTemp = sellName;

                    //2.1 含纯中文的预算
                    string sellNameChinese = GetChineseStr(sellNameTemp);

                    //2.2 自定义含销售属性

                    foreach (var customValueTag in customPropertyValueTagArray)
                    {
                        string valueTagTemp = customValueTag;
                        // Reached when the target tag contains the source tag.
                        if (!(sellNameTemp.ToLower().IndexOf(valueTagTemp) < 0))
                        {
                            customIncludeSellNameList.Add(hitSellProValue);
                        }
                        //3.1 销售属性值含自定义
                        //销售属性值：实木床边格【1-1.5m】床边格床边包已过期
                        //自定义属性值：实木床边格
                        if (!(valueTagTemp.IndexOf(sellNameTemp.ToLower()) < 0))
                        {
                            // Reached when the source tag contains the target tag, the reverse
                            // direction of the list above.
                            sellNameIncludeCustomList.Add(hitSellProValue);
                        }


                        //3.2 去掉非中文的预算
                        string customValueTagChinese = GetChineseStr(valueTagTemp);

                        // The Chinese-only comparisons need Chinese characters on both sides;
                        // otherwise only the two plain lists are filled for this pair.
                        if (string.IsNullOrEmpty(sellNameChinese) || string.IsNullOrEmpty(customValueTagChinese))
                        {
                            continue;
                        }

                        //3.2.1 销售属性的中文集合包含自定义属性值
                        if (!(sellNameChinese.ToLower().IndexOf(customValueTagChinese) < 0))
                        {
                            customChineseIncludeSellNameList.Add(hitSellProValue);
                        }
                        //3.2.2 自定义属性值包含销售属性的中文集合
                        if (!(customValueTagChinese.IndexOf(sellNameChinese.ToLower()) < 0))
                        {
                            sellNameChineseIncludeCustomList.Add(hitSellProValue);
                        }
                    }
                }
            }
            // Ranking order: the target's Chinese part containing the source's (shortest name),
            // then the target tag containing the source tag (shortest, not for colours), then the
            // source's Chinese part containing the target's (longest), then the source tag
            // containing the target tag (longest, not for colours). Length is that of the whole
            // trimmed target name, and ties keep the earlier entry.
            hitSellProValue = null;
            //再处理中文相关的
            //销售属性-中文包含自定义中文，选择销售属性-中文集合里最短的
            foreach (var temValue in customChineseIncludeSellNameList)
            {
                if (hitSellProValue == null)
                {
                    hitSellProValue = temValue;
                }
                else
                {
                    if (temValue.Name.Length < hitSellProValue.Name.Length)
                    {
                        hitSellProValue = temValue;
                    }
                }
            }
            if (hitSellProValue != null)
            {
                return hitSellProValue;
            }

            // When isColor is true, plain containment is not used, so colour values only match
            // through their Chinese characters.
            if (!isColor)
            {
                //销售属性包含被自定义属性值包含
                foreach (var temValue in customIncludeSellNameList)
                {
                    if (hitSellProValue == null)
                    {
                        hitSellProValue = temValue;
                    }
                    else
                    {
                        if (temValue.Name.Length < hitSellProValue.Name.Length)
                        {
                            hitSellProValue = temValue;
                        }
                    }
                }
                if (hitSellProValue != null)
                {
                    return hitSellProValue;
                }
            }
            //再处理中文相关的
            //自定义属性值-中文包含销售属性-中文集合，选择销售属性-中文集合里最长的
            foreach (var temValue in sellNameChineseIncludeCustomList)
            {
                if (hitSellProValue == null)
                {
                    hitSellProValue = temValue;
                }
                else
                {
                    if (temValue.Name.Length > hitSellProValue.Name.Length)
                    {
                        hitSellProValue = temValue;
                    }
                }
            }
            if (hitSellProValue != null)
            {
                return hitSellProValue;
            }

            if (!isColor)
            {
                //被自定义属性值包含的销售属性集合，选择最长的
                foreach (var temValue in sellNameIncludeCustomList)
                {
                    if (hitSellProValue == null)
                    {
                        hitSellProValue = temValue;
                    }
                    else
                    {
                        if (temValue.Name.Length > hitSellProValue.Name.Length)
                        {
                            hitSellProValue = temValue;
                        }
                    }
                }
            }
            // Null when no list produced a candidate.
            return hitSellProValue;

        }

        /// <summary>
        /// Removes every run of characters in the range U+4E00 to U+9FA5 and keeps the rest; for
        /// example, M码 becomes M. Null or empty input gives an empty string.
        /// </summary>
        private string GetNoChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            Regex reg =
                new Regex(@"[\u4E00-\u9FA5]+");
            return reg.Replace(str, "");
        }

        /// <summary>
        /// Concatenates, in order, every run of characters in the range U+4E00 to U+9FA5 and drops
        /// the rest; for example, a红b蓝 becomes 红蓝. Null input, or input with no such characters,
        /// gives an empty string.
        /// </summary>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            Regex reg =
                new Regex(@"[\u4E00-\u9FA5]+");
            MatchCollection mcs =
                reg.Matches(str, 0);
            if (!(mcs.Count > 0))
            {
                return string.Empty;
            }
            string returnStr = string.Empty;
            for (int i = 0; i < mcs.Count; i++)
            {
                returnStr += mcs[i].Value;
            }
            return returnStr;
        }

        /// <summary>
        /// 处理不确定的属性值
        /// </summary>
        private string OpeCustomPropertyValue(string customPropertyValue)
        {
            // Removes 色 and, when the text contains XL, appends one alias for the first of 2XL to
            // 6XL it contains, ignoring case: 2xl becomes 2xl/xxl and 3XL becomes 3XL/xxxl. Plain
            // XL, or text without XL, comes back with only 色 removed.
            if (string.IsNullOrEmpty(customPropertyValue))
            {
                return string.Empty;
            }
            customPropertyValue = customPropertyValue.Replace("色", "");

            if (customPropertyValue.IndexOf("XL", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Checked from 2XL upwards, returning at the first hit, so text holding two sizes
                // gets only the alias of the lower one.
                if (!(customPropertyValue.IndexOf("2XL", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    customPropertyValue = customPropertyValue + "/xxl";
                    return customPropertyValue;
                }
                if (!(customPropertyValue.IndexOf("3XL", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    customPropertyValue = customPropertyValue + "/xxxl";
                    return customPropertyValue;
                }
                if (!(customPropertyValue.IndexOf("4XL", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    customPropertyValue = customPropertyValue + "/xxxxl";
                    return customPropertyValue;
                }
                if (!(customPropertyValue.IndexOf("5XL", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    customPropertyValue = customPropertyValue + "/xxxxxl";
                    return customPropertyValue;
                }
                if (!(customPropertyValue.IndexOf("6XL", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    customPropertyValue = customPropertyValue + "/xxxxxxl";
                    return customPropertyValue;
                }

               
            }
            return customPropertyValue;
        }

        /// <summary>
        /// Turns each converted target value into a target entry and records it in the shared
        /// structures. These are the per-value dictionary (merging several plain values into one
        /// entry), the matched-property dictionary, the parent mapping and, for single values, the
        /// product defaults. Values with an empty Value are skipped.
        /// </summary>
        private void AddSpPropertyBySysProValueList(int toSysId, int toShopId, IList<Sys_sysPropertyValue> listDesProValue, Sys_sysProperty desPro, 
            Dictionary<string, Sp_property> dicProIdWithValueAndSpProperty, ref IList<Sp_property> defaultValueList, string spPropertyName,
            Dictionary<int, Sp_property> toPropertyDic,List<int> singleProIdList,Sys_sysProperty sourceSysPro,Dictionary<int, Sys_sysProperty> dicMatchDesSysPro,Dictionary<string, string> dicFidWithValueAndProIdWithProValueId, Sp_property sourSpProperty)
        {
            Sp_property toSpProperty = null;

            foreach (var item in listDesProValue)
            {
                if (string.IsNullOrEmpty(item.Value))
                {
                    continue;
                }
                toSpProperty = new Sp_property();
                toSpProperty.Issellpro = desPro.Issellpro ? (int)ToolBox.BasicClass.IsAndNo.是 : (int)ToolBox.BasicClass.IsAndNo.不是;
                toSpProperty.Modifytime = DateTime.Now;
                // Values that have child properties keep the source name; the others take the
                // target value's own name.
                if (item.Haschildproperty)
                {
                    toSpProperty.Name = spPropertyName.Trim();
                }
                else
                {
                    toSpProperty.Name = item.Name.Trim();
                }
                toSpProperty.Propertyid = item.Propertyid;
                toSpProperty.Propertykeys = desPro.Keys;
                toSpProperty.Shopid = toShopId;
                toSpProperty.Sysid = toSysId;
                toSpProperty.SysProperty = desPro;
                toSpProperty.Value = item.Value;

                // For sell targets converted from a source entry, this records the source's
                // "Propertykeys_Name" against the target's "propertyId:valueId". For example, keys
                // k1 and name 红 mapped to value 7 of property 30 give k1_红 → 30:7.
                if (desPro.Issellpro && sourSpProperty!=null)
                {
                    dicFidWithValueAndProIdWithProValueId[sourSpProperty.Propertykeys + "_" + sourSpProperty.Name] = item.Propertyid + ":" + item.Id;
                }

                // A non-sell source landing on a sell target is not stored. The target id is
                // unmarked so it can be matched again, and the remaining values are not processed.
                if (sourceSysPro != null && !sourceSysPro.Issellpro && desPro.Issellpro)//非销售属性转换成销售属性需重新匹配
                {
                    if (dicMatchDesSysPro.ContainsKey(item.Propertyid))
                    {
                        dicMatchDesSysPro.Remove(item.Propertyid);
                    }
                    break;
                }

                // Only the first entry built for a source property becomes its parent mapping.
                if (sourceSysPro != null && !toPropertyDic.ContainsKey(sourceSysPro.Id))
                {
                    toPropertyDic[sourceSysPro.Id] = toSpProperty;
                }

                // Marks the value's own property id as matched; when that id differs from
                // desPro.Id, a placeholder object holding only the id is stored.
                if (!dicMatchDesSysPro.ContainsKey(item.Propertyid))
                {
                    if (desPro.Id == item.Propertyid)
                    {
                        dicMatchDesSysPro[item.Propertyid] = desPro;
                    }
                    else
                    {
                        dicMatchDesSysPro[item.Propertyid] = new Sys_sysProperty() { Id = item.Propertyid };
                    }
                }

                // Several plain values for one target are merged into a single entry keyed id_
                // whose Value joins them with 、. For example, values a and b on property 12 give
                // one entry 12_ with Value a、b.
                if (listDesProValue.Count > 1 && !item.Haschildproperty)
                {
                    if (dicProIdWithValueAndSpProperty.ContainsKey((desPro.Id) + "_"))
                    {
                        Sp_property temProperty = dicProIdWithValueAndSpProperty[(desPro.Id) + "_"];
                        temProperty.Value = temProperty.Value + "、" + item.Value;
                    }
                    else
                    {
                        dicProIdWithValueAndSpProperty[(desPro.Id) + "_"] = toSpProperty;
                    }

                }
                else
                {
                    // Single values and values with child properties are keyed id_value, so the
                    // same value arriving twice overwrites itself.
                    dicProIdWithValueAndSpProperty[(desPro.Id) + "_" + (toSpProperty.Value)] = toSpProperty;
                    // Target ids of type 可选 are remembered, so their defaults are filtered out at
                    // the end of BaseTransProductProperty.
                    if (desPro.Valuetype == (int)ToolBox.ComModule.SysPropertyValueType.可选) //添加单值属性到集合
                    {
                        singleProIdList.Add(desPro.Id);
                    }
                    // Loads stored defaults for this target property and value into the list
                    // passed by ref, which is listUnMatchValue in BaseTransProductProperty.
                    GetDefaultValueList(desPro.Id, toSysId, toShopId, desPro.Name,
                                      toSpProperty.Value, ref defaultValueList);
                   
                }

            }
        }
    }
}
