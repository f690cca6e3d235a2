/*
 * Declares read access to a platform's category tree, size groups and category properties, plus
 * writes for per-sort HTML state and user property-name links. Most lookups are scoped by a sysId,
 * a sortId or a shopId. Results come either as entity objects or as untyped DataTables whose
 * columns are set by the implementation.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    internal interface IProductDataDao : IDaoBase
    {
        /// <summary>
        /// 根据尺码组类型code查询数据
        /// </summary>
        /// <param name="typeCode">类型的key</param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode,int sysId);

        /// <summary>
        /// 根据尺码类型查询尺码组
        /// </summary>
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode,int sysId);

        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID,int sysId);

        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);

        Sys_sysSort GetSortById(int sortId);

        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);

        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        /// <summary>
        /// Maps one sort to sorts of the system given by otherSysId, and returns a list, so one
        /// sort can map to several.
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId);

        #region 获取类目属性
        Dictionary<int, string> GetUserSortOfShop(int shopId);

        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        DataTable GetRelProperty(int curPropertyId, int otherSortId);

        DataTable GetPropertyDtWithHasChildProperty(int sortId);

        Sys_productDefaultValue GetProductDefaultValue(int proId, string proValue);

        DataTable GetPropertyValueDtBySortId(int sortId);

        DataTable GetPropertyDtBySortId(int sortId);

        DataTable GetPropertyKeyNameDt();

        DataTable GetPropertyChildNameDt();

        DataTable GetPropertyValueChildNameDt();

        DataTable GetPropertyValueKeyNameDt();

        DataTable GetUserPropertyNameRelDt();

        Sys_sysProperty GetPropertyById(int propertyId);

        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId,string propertyValue);

        /// <summary>
        /// These three lookups take the sort id as a string, unlike the int sortId used elsewhere,
        /// and return a bare int property id. Each adds one more filter: value, then keys, then the
        /// parent property value.
        /// </summary>
        int GetPropertyIdByProValue(string sortId, string value);

        int GetPropertyIdByProKeys(string sortId, string value,string keys);

        int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

        void InitialPropertyHtmlUpdateState();

        Sys_sortHtml GetSortHtml(int sortId, int propertyType);

        void InsertOrUpdateSortHtml(int sortId, int propertyType);

        string GetPropertyServiceUrl();

        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

        /// <summary>
        /// Returns the sort list and, through the out parameter, a second list of parent sorts, so
        /// both come from one call.
        /// </summary>
        IList<Sys_sysSort> GetSysSortListBySysId(int sysId, out IList<Sys_sysSort> parentSortList);

        IList<Sys_sysSort> GetChildSysSortListByParentPath(int sysId, string parentPath);

        void SaveUserPropertyNameRel(IList<Sys_userPropertyNameRel> properyNameRelList);

        /// <summary>
        /// Takes a source sort id and a destination sort id and returns a single int.
        /// </summary>
        int GetMaxUploadNumFromUserSortRel(int ordiSortId, int desSortId);
        #endregion
    }
}
