using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.BaseData;

namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 通用数据更新：把属性服务下载的数据（记录以';'分隔、字段以'|'分隔）转为实体。解析与实体查找由SysDataUpdateUtil完成。
    /// Turns the property service's downloaded data into entities; the parsing and the entity lookup are SysDataUpdateUtil's.
    /// </summary>
    public static class CommonUpdateDataService
    {
        /// <summary>
        /// 把一个表的数据解析成该表的实体，加入listEntity（表没有对应实体时不加）
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldNameArr">字段名，与每条记录的值按位置对应</param>
        /// <param name="dataStr">数据</param>
        /// <param name="listEntity">解析出的实体</param>
        public static void OperateUpdateData(string tableName, string[] fieldNameArr, string dataStr, ref IList<BaseEntity> listEntity)
        {
            SysDataUpdateUtil.OperateUpdateData(tableName, fieldNameArr, dataStr, ref listEntity, 0, 0);
        }

        /// <summary>
        /// 把一个没有对应实体的表的数据解析成通用实体（EntityCustom），加入listEntityCus
        /// </summary>
        public static void OperateUpdateData(string tableName, string[] fieldNameArr, string dataStr, ref IList<EntityCustom> listEntityCus)
        {
            SysDataUpdateUtil.OperateUpdateData(tableName, fieldNameArr, dataStr, ref listEntityCus);
        }

        /// <summary>
        /// 表是否有对应的实体
        /// </summary>
        public static bool IsEntityName(string tableName)
        {
            return SysDataUpdateUtil.IsEntityName(tableName);
        }
    }
}
