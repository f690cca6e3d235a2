/*
 * Maps an integer id to the matching SysEnum member by comparing it with every defined value, and
 * falls back to SysEnum.None when no member has that id.
 */
using System;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 根据Id取得系统平台
    /// </summary>
    public class SysEnumGetter
    {
        /// <summary>
        /// 根据系统的key得到系统类型的枚举值
        /// </summary>
        /// <param name="sysId">取得系统得到Id</param>
        /// <returns>Key对应的系统名称</returns>
        public static SysEnum GetSysEnum(int sysId)
        {
            foreach (SysEnum sysEnum in Enum.GetValues(typeof(SysEnum)))
            {
                if (sysId == (int)sysEnum)
                {
                    return sysEnum;
                }
            }

            // Ids that match no member return None rather than an undefined enum value.
            return SysEnum.None;
        }
    }
}
