/*
 * Lists the base-data kinds passed to the enum overloads of ISysBaseDataDao.
 */
namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 用途：系统基础数据枚举
    /// 注意：确保枚举值不会改变
    /// </summary>
    public enum SysBaseDataTypeEnum
    {
        /// <summary>
        /// Only this member is numbered; the rest count up from 0 to 27 at Sys_sizeDetail.
        /// Inserting a member mid-list shifts every later value, so inserting one before
        /// Sys_sysInfo moves it from 2 to 3.
        /// </summary>
        Tool_ProductsInfo = 0,
        Sys_sysConfig,
        Sys_sysInfo,
        Sys_enumType,
        Sys_enumItem,
        Sys_sysEnumItem,
        Sys_enumitemRel,
        Sys_address,
        Sys_sysAddress,
        Sys_addressRel,
        Sys_district,
        Sys_sysDistrict,
        Sys_districtRel,
        Sys_elementPropertyType,
        Sys_operateContent,
        Sys_dataOpeType,
        Sys_gatherStep,
        Sys_gatherOperate,
        Sys_uploadStep,
        Sys_uploadOperate,
        Sys_conditionMap,
        PropertyKeyName,//基础商品属性名写死为该表名
        Sys_shipCompany,
        Sys_sysShipCompany,
        Sys_shipCompanyRel,
        Sys_sizeGroupType,
        Sys_sizeGroup,
        Sys_sizeDetail
    }
}
