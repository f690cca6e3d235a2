namespace Renrafen.ToolBox.IService.ToolServer
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using System.Collections.Generic;
    using System.Data;
    /// <summary>
    /// 商品基础数据服务接口
    /// </summary>
    interface IProductDataService : IServiceBase
    {
        #region 尺码组与尺码信息处理
        /// <summary>
        /// 通过尺码组类型编码查询尺码组类型
        /// </summary>
        /// <param name="typeCode">尺码组类型编码</param>
        /// <param name="sysId">系统id</param>
        /// <returns>尺码组类型实体</returns>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);

        /// <summary>
        /// 通过尺码组类型编码获取尺码组列表
        /// </summary>
        /// <param name="typeCode">尺码组类型编码</param>
        /// <param name="sysId">系统id</param>
        /// <returns>尺码组列表</returns>
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode,int sysId);

        /// <summary>
        ///  通过尺码组编号和类型编码获取尺码组
        /// </summary>
        /// <param name="typeCode">类型编码</param>
        /// <param name="groupOnlineID">在线编号</param>
        /// <param name="sysId">系统id</param>
        /// <returns></returns>
        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        /// <summary>
        /// 获取尺码信息
        /// </summary>
        /// <param name="sizeValue">尺码尺寸</param>
        /// <param name="sysId">系统id</param>
        /// <param name="typeCode">尺码类型编码</param>
        /// <returns>尺码信息列表</returns>
        Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId);

        /// <summary>
        /// 通过尺码组在线编号和类型编码获取尺码列表
        /// </summary>
        /// <param name="typeCode">尺码组类型编码</param>
        /// <param name="groupOnlineID">尺码组在线编号</param>
        /// <param name="sysId">尺码系统id</param>
        /// <returns></returns>
        IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        /// <summary>
        /// 获取尺码组所有尺码值的表格
        /// </summary>
        /// <param name="typeCode">尺码组类型编码</param>
        /// <param name="sysId">系统Id</param>
        /// <returns>尺码值表</returns>
        DataTable GetSizeDetailTableByTypeCode(string typeCode,int sysId);
        #endregion

        #region 分类属性处理
        /// <summary>
        /// 通过分类Id获取分类
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <returns></returns>
        Sys_sysSort GetSortById(int sortId);

        /// <summary>
        /// 获取分类属性url
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        string GetSortPropertyUrl(int sortId, int propertyType);

        /// <summary>
        /// 通过系统Id和分类商品编号获取分类信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortKeys"></param>
        /// <returns></returns>
        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);

        /// <summary>
        /// 通过父分类Id查询下级分类信息
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentSortId">父分类Id</param>
        /// <returns></returns>
        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        /// <summary>
        /// 转换分类到其他系统
        /// </summary>
        /// <param name="curSortId">当前分类Id</param>
        /// <param name="otherSysId">其他系统Id</param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName);

        /// <summary>
        /// Same as ConvertSortToOtherSys, but also takes the shop the result is for.
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId);
        /// <summary>
        /// 获取系统分类表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="fieldNames"></param>
        /// <returns></returns>
        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        /// <summary>
        /// 通过分类Id获取属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        DataTable GetPropertyDtBySortId(int sortId);

        /// <summary>
        /// 通过分类Id获取属性值表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        DataTable GetPropertyValueDtBySortId(int sortId);

        /// <summary>
        /// Returns the property table for the sort, including which properties have child
        /// properties.
        /// </summary>
        DataTable GetPropertyDtWithHasChildProperty(int sortId);

        /// <summary>
        /// Returns the sort's properties as entities rather than a DataTable.
        /// </summary>
        IList<Sys_sysProperty> GetPropertyBySortId(int sortId);
        
        /// <summary>
        /// 转换属性到其他分类
        /// </summary>
        /// <param name="curPropertyId"></param>
        /// <param name="proValueList"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

        /// <summary>
        /// Matches by property name instead of property id, for when the source id is not known on
        /// the target sort.
        /// </summary>
        IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);
        /// <summary>
        /// 获取属性对象
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        Sys_sysProperty GetPropertyById(int propertyId);

        /// <summary>
        /// 获取属性值对象
        /// </summary>
        /// <param name="propertyValueId"></param>
        /// <returns></returns>
        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        /// <summary>
        /// 通过属性Id和属性值查询属性值对象
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue);

        /// <summary>
        /// 通过属性值获取属性Id
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        int GetPropertyIdByProValue(string sortId, string value);

        /// <summary>
        /// Like GetPropertyIdByProValue, narrowed by keys. The overload below also takes the parent
        /// property value.
        /// </summary>
        int GetPropertyIdByProKeys(string sortId, string value, string keys);

        /// <summary>
        /// Use this for child properties, whose id depends on the parent property value.
        /// </summary>
        int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

        /// <summary>
        /// 通过属性Id获取属性值列表
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId);

        /// <summary>
        /// 转换属性值给其他属性
        /// </summary>
        /// <param name="curPropertyValueName"></param>
        /// <param name="otherPropertyId"></param>
        /// <returns></returns>
        IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity);

        /// <summary>
        /// 通过属性Id和属性值查询默认值对象
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue);
        
        /// <summary>
        /// 通过分类Id获取销售属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId);       
        /// <summary>
        /// 通过分类Id获取基础属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId);
        /// <summary>
        /// 通过分类Id获取基础属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId);

        /// <summary>
        /// 根据父亲节点获取子节点属性
        /// </summary>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue);


        /// <summary>
        /// 根据属性属性值获取额外属性
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);
        /// <summary>
        /// defaultSortId is always set as an out parameter, so callers have a fallback when the
        /// returned list is empty.
        /// </summary>
        IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId);

        /// <summary>
        /// This repeats the name of a method on IDownloadOrUpdatePropertyService, but this one
        /// returns void instead of bool.
        /// </summary>
        void ReDownloadSortProperty(int sortId);
        /// <summary>
        /// The key is a name, and the value lists the user names to be related to it.
        /// </summary>
        void SaveUserPropertyNameRel(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> dicUserPropertyNameRel);
        /// <summary>
        /// Converts by sort name and path when no source sort id is available.
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId);
        #endregion
    }
}
