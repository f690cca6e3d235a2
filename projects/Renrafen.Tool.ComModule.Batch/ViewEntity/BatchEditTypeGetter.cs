/*
 * Maps a state id, given as an int or any object, to a BatchEditTypeEnum member, falling back to
 * BatchEdit_None, and builds a name by prefixing a system id to an enum member's text.
 */
using Renrafen.CommonUtil;
using System;
using System.Linq;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 根据状态编号获取批量编辑状态
    /// </summary>
    class BatchEditTypeGetter
    {

        /// <summary>
        /// 根据状态号获取批量编辑状态
        /// </summary>
        public static BatchEditTypeEnum GetBatchEditType(int stateId)
        {
            // A linear scan of declared values, so an id matching no member returns BatchEdit_None
            // instead of an undefined enum value.
            foreach (BatchEditTypeEnum batchEdittype in Enum.GetValues(typeof(BatchEditTypeEnum)))
            {
                if (stateId == (int)batchEdittype)
                    return batchEdittype;
            }
            return BatchEditTypeEnum.BatchEdit_None;
        }


        public static BatchEditTypeEnum GetBatchEditType(object stateId)
        {
            // Null or empty-string ids return BatchEdit_None without reaching conversion.
            if (stateId == null || stateId.ToString() == "")
            {
                return BatchEditTypeEnum.BatchEdit_None;
            }
            return GetBatchEditType(DataConvert.ToInt(stateId));
        }

        /// <summary>
        /// 获取当前批量编辑状态枚举名字
        /// </summary>
        public static string GetEnumName(BatchEditTypeEnum batchEditType, int sysId)
        {

            // No separator is added, so sysId 3 with BatchEdit_None gives "3BatchEdit_None".
            return string.Concat(sysId, batchEditType.ToString());
        }
    }
}
