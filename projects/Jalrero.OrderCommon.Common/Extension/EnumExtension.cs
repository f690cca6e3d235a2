/*
 * Reads page width and height from the text DataConvert.ToString gives for a PageSize value, split
 * on underscores; fields 1 and 2 must be integers.
 */
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.CommonUtil;
using System;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class EnumExtension
	{
        public static int GetWidth(this Jalrero.OrderCommon.Common.DbEntity.Enum.PageSize e)
        {
            return DataConvert.ToInt(DataConvert.ToString(e).Split('_')[1]);
        }
        public static int GetHeight(this Jalrero.OrderCommon.Common.DbEntity.Enum.PageSize e)
        {
            return DataConvert.ToInt(DataConvert.ToString(e).Split('_')[2]);
        }
	}
}
