// Renrafen.Tool.ComModule.PicMove.ViewEntity.EnumExtension: an enum member's number (ToInt32), written from CheckItemContentPic.
using System;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public static class EnumExtension
    {
        /// <summary>
        /// 枚举值的数值
        /// </summary>
        public static int ToInt32(this Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
