/*
 * Exposes product category, property, property-value and size-group data by forwarding calls to
 * the injected product data service. There are two exceptions. The category selection methods go
 * to a presenter resolved through ObjectGetter. ConvertPropertyValueToOtherProperty substitutes
 * the raw value when no display name is given, then delegates. Every other method returns the
 * service's entity, list or DataTable unchanged, so results for empty or unknown ids are whatever
 * the service produces.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IPresenter;
using System.Data;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class ProductData : IProductData
    {
        /// <summary>
        /// This is the only data source apart from the selection presenter. It is never checked for
        /// null, so a null service makes every forwarding method throw.
        /// </summary>
        private IProductDataService _service = null;
        public ProductData(IProductDataService service)
        {
            _service = service;
        }

        #region SelectPrdSortPresenter
        /// <summary>
        /// The presenter is looked up through ObjectGetter on every access rather than stored, so
        /// each call to SelectPrdSortNew or SelectPrdSort performs a fresh lookup.
        /// </summary>
        ISelectPrdSortPresenter SelectPrdSortPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectPrdSortPresenter>();
            }
        }

        /// <summary>
        /// 选择产品分类
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public int SelectPrdSortNew(int sysId, int shopId)
        {
            // Unlike SelectPrdSort, this passes the shop id along with the system id, and the
            // chosen sort id comes back as the presenter returns it.
            return SelectPrdSortPresenter.SelectPrdSortNew(sysId, shopId);
        }

        /// <summary>
        /// 选择产品分类 -- 淘系专用
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public int SelectPrdSort(int sysId)
        {
            // Takes only the system id. The shop-aware form is SelectPrdSortNew.
            return SelectPrdSortPresenter.SelectPrdSort(sysId);
        }
        #endregion

        /// <summary>
        /// 根据产品分类获取Sys_sysSort实体
        /// </summary>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return _service.GetSortById(sortId);
        }
        /// <summary>
        /// 根据父产品分类获取Sys_sysSort实体List
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            return _service.GetSortsByParentId(sysId, parentSortId);
        }
        /// <summary>
        /// 转换主分类
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName)
        {
            // The current sort id, target system id and item name are all passed to the service,
            // and the list it returns is handed back unchanged.
            return _service.ConvertSortToOtherSys(curSortId, otherSysId, curItemName);
        }

        /// <summary>
        /// 转换主分类
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId)
        {
            // Same as ConvertSortToOtherSys, but the shop id is also sent so the service can work
            // per shop.
            return _service.ConvertSortToOtherSysNew(curSortId, otherSysId, curItemName, shopId);
        }
        /// <summary>
        /// 根据主分类获取一级属性
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetPropertyBySortId(int sortId)
        {
            return _service.GetPropertyBySortId(sortId);
        }
        /// <summary>
        /// 根据属性ID获取属性分类实体信息
        /// </summary>
        /// <returns></returns>
        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            return _service.GetPropertyById(propertyId);
        }
        /// <summary>
        /// 根据属性获取属性值
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId)
        {
            return _service.GetPropertyValuesByPropertyId(propertyId);
        }
        /// <summary>
        /// 根据系统ID和属性分类路径获取产品分类
        /// </summary>
        /// <returns></returns>
        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            return _service.GetSortBySysIdAndKeys(sysId, sortKeys);
        }

        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // The list of value strings and the target's parent property id and value go through
            // as given; no entry is filtered or checked here.
            return _service.ConvertPropertyToOtherSort(curPropertyId, proValueList, otherSortId, otherProParentId, otherProParentValue);
        }

        /// <summary>
        /// 根据属性值读出属性值ID和属性值默认值
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, string curPropertyValue, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity)
        {
            // If curPropertyValueName is null or empty, the raw value takes its place. For
            // example, a name of "" with value "Red" sends "Red". When a name is given,
            // curPropertyValue is not used at all.
            if (string.IsNullOrEmpty(curPropertyValueName))
            {
                curPropertyValueName = curPropertyValue;
            }

            // The out parameter is assigned only by the service; this method sets no default for
            // defaultValueEntity.
            return _service.ConvertPropertyValueToOtherProperty(curPropertyValueName, otherPropertyId, out defaultValueEntity);
        }
        public Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue)
        {
            return _service.GetDefaultValue(propertyId, propertyValue);
        }
        /// <summary>
        /// 根据产品分类获取销售属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId)
        {
            return _service.GetSellPropertyBySortId(sortId);
        }
        /// <summary>
        /// 根据产品分类获取基本属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId)
        {
            return _service.GetBasicPropertyBySortId(sortId);
        }

        /// <summary>
        /// 根据产品分类获取顶级基本属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId)
        {
            return _service.GetBasicPropertyBySortIdOnlyTopLevel(sortId);
        }

        /// <summary>
        /// 获取某个属性下的子属性
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            return _service.GetChildProperty(parentPropertyId, parentPropertyValue);
        }

        public DataTable GetPropertyDtBySortId(int sortId)
        {
            // Returns the service's DataTable directly, so any columns the caller reads depend on
            // the service's query.
            return _service.GetPropertyDtBySortId(sortId);
        }

        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            return _service.GetPropertyValueDtBySortId(sortId);
        }

        public int GetPropertyIdByProValue(string sortId, string value)
        {
            // Here sortId is a string, unlike the int sort ids elsewhere in this class, and the
            // int id comes from the service unchanged.
            return _service.GetPropertyIdByProValue(sortId, value);
        }

        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            return _service.GetPropertyIdByProKeys(sortId, value, keys);
        }

        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            // This overload adds the parent property value to the sort id, value and keys before
            // the lookup.
            return _service.GetPropertyIdByParentProValue(sortId, value, keys, parentPropertValue);
        }

        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return _service.GetPropertyValueById(propertyValueId);
        }

        public Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue)
        {
            return _service.GetPropertyValueByPropertyIdAndValue(propertyId, propertyValue);
        }

        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            return _service.GetPropertyDtWithHasChildProperty(sortId);

        }
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // Same as ConvertPropertyToOtherSort, but the current property is identified by name
            // instead of id.
            return _service.ConvertPropertyToOtherSortByProName(curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue);
        }

        public string GetSortPropertyUrl(int sortId, PropertyTypeEnum propertyType)
        {
            // The enum is cast to its underlying int because the service takes an int, so
            // renumbering PropertyTypeEnum changes what the service receives.
            return _service.GetSortPropertyUrl(sortId, (int)propertyType);
        }

        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            return _service.GetCustomProperty(propertyId, propertyValue);
        }

        public IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId)
        {
            // defaultSortId is set by the service alongside the returned list; this method adds
            // nothing.
            return _service.TryConvertSortToOtherSys(curSortId, otherSysId, curItemName, out defaultSortId);
        }

        public void ReDownloadSortProperty(int sortId)
        {
            // Returns nothing, so the caller gets no result from this call and must re-read the
            // sort's properties to see any change.
            _service.ReDownloadSortProperty(sortId);
        }

        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            // fieldNames is passed through as a string for the service to use.
            return _service.GetSortDtBySysId(sysId, fieldNames);
        }

        public void SaveUserPropertyNameRel(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> dicUserPropertyNameRel)
        {
            // The dictionary of user property name relations is forwarded as given, with no
            // copying or validation.
            _service.SaveUserPropertyNameRel(dicUserPropertyNameRel);
        }

        /// <summary>
        /// 转换主分类
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            // Matches by current sort name and path instead of a sort id, with the target system
            // id passed last.
            return _service.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
        }

        /// <summary>
        /// 获取尺码分组类型实体
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            // The size-group methods below all go to the same _service field; this. is only a
            // qualifier.
            return this._service.GetSizeGroupTypeByTypeCode(typeCode, sysId);
        }

        /// <summary>
        /// 获取尺码分组实体列表
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            return this._service.GetSizeGroupListByTypeCode(typeCode, sysId);
        }

        /// <summary>
        /// 获取尺码分组实体
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="groupOnlineID">客户尺码分组的网络ID</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            // typeCode, groupOnlineID and sysId together select the group, and all three are
            // forwarded as given.
            return this._service.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        /// <summary>
        /// 获取尺码码值实体
        /// </summary>
        /// <param name="sizeValue">尺码码值</param>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        public Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId)
        {
            // Looks up a single size detail by its size value within the type code and system.
            return this._service.GetSizeDetailBySizeValue(sizeValue, typeCode, sysId);
        }

        /// <summary>
        /// 获取尺码码值实体列表
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="groupOnlineID">客户尺码分组的网络ID</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        public IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            return this._service.GetSizeDetailListByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        /// <summary>
        /// 获取尺码码值表
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            // Returns the size details for a type code as a DataTable rather than a list of
            // Sys_sizeDetail entities.
            return this._service.GetSizeDetailTableByTypeCode(typeCode, sysId);
        }
    }
}
