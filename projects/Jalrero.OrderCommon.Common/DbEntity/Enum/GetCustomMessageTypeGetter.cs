/*
 * Turns the integer message type stored in the database into display text taken from the names of
 * the CustomMessageTypeEnum members.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 根据消息提示的类型，把int型转换为前台显示的string类型
    /// </summary>
    public class GetCustomMessageTypeGetter
    {
        public static string GetCustomMessageTypeContentByInt(int customType)
        { 
            //数据库中，提醒0，提示1，警告2
            switch (customType)
            {
                case 0:
                    return CustomMessageTypeEnum.提醒.ToString();
                case 1:
                    return CustomMessageTypeEnum.提示.ToString();
                case 2:
                    return CustomMessageTypeEnum.警告.ToString();
                // Any other number, such as 3 or -1, gets the same text as 1.
                default:
                    return CustomMessageTypeEnum.提示.ToString();
            }
        }
    }
}
