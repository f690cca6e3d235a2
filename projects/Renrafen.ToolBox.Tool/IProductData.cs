using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 商品数据接口（类目、属性、尺码）（由外壳程序 Renrafen.ToolBox.Presenter.ToolServer.ProductData 实现，经 ToolServer.ProductData 取得）
    /// </summary>
    public interface IProductData
    {
        /// <summary>
        /// 选择产品分类
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        int SelectPrdSortNew(int sysId, int shopId);

        /// <summary>
        /// 选择产品分类 -- 淘系专用
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        int SelectPrdSort(int sysId);

        /// <summary>
        /// 根据产品分类获取Sys_sysSort实体
        /// </summary>
        /// <returns></returns>
        Sys_sysSort GetSortById(int sortId);

        /// <summary>
        /// 根据父产品分类获取Sys_sysSort实体List
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        /// <summary>
        /// 转换主分类
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName = null);

        /// <summary>
        /// 转换主分类
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId);

        /// <summary>
        /// 根据主分类获取一级属性
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysProperty> GetPropertyBySortId(int sortId);

        /// <summary>
        /// 根据属性ID获取属性分类实体信息
        /// </summary>
        /// <returns></returns>
        Sys_sysProperty GetPropertyById(int propertyId);

        /// <summary>
        /// 根据属性获取属性值
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId);

        /// <summary>
        /// 根据系统ID和属性分类路径获取产品分类
        /// </summary>
        /// <returns></returns>
        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);

        IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue = null);

        /// <summary>
        /// 根据属性值读出属性值ID和属性值默认值
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, string curPropertyValue, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity);

        Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue);

        /// <summary>
        /// 根据产品分类获取销售属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId);

        /// <summary>
        /// 根据产品分类获取基本属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId);

        /// <summary>
        /// 根据产品分类获取顶级基本属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId);

        /// <summary>
        /// 获取某个属性下的子属性
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue);

        DataTable GetPropertyDtBySortId(int sortId);

        DataTable GetPropertyValueDtBySortId(int sortId);

        int GetPropertyIdByProValue(string sortId, string value);

        int GetPropertyIdByProKeys(string sortId, string value, string keys);

        int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue);

        DataTable GetPropertyDtWithHasChildProperty(int sortId);

        IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

        string GetSortPropertyUrl(int sortId, PropertyTypeEnum propertyType);

        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

        IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId);

        void ReDownloadSortProperty(int sortId);

        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        void SaveUserPropertyNameRel(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> dicUserPropertyNameRel);

        /// <summary>
        /// 转换主分类
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId);

        /// <summary>
        /// 获取尺码分组类型实体
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);

        /// <summary>
        /// 获取尺码分组实体列表
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);

        /// <summary>
        /// 获取尺码分组实体
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="groupOnlineID">客户尺码分组的网络ID</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        /// <summary>
        /// 获取尺码码值实体
        /// </summary>
        /// <param name="sizeValue">尺码码值</param>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId);

        /// <summary>
        /// 获取尺码码值实体列表
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="groupOnlineID">客户尺码分组的网络ID</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        /// <summary>
        /// 获取尺码码值表
        /// </summary>
        /// <param name="typeCode">客户尺码分组类型代码</param>
        /// <param name="sysId">系统标识ID</param>
        /// <returns></returns>
        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);
    }
}
