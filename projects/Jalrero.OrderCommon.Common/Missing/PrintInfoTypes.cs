// Members of Jalrero.OrderCommon.Common that the order modules call and no part holds, written from their callers (PrintInfoDao, DzmdInfo's shop lookups).
using System;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.Common.Extension
{
    public static class FirstOrDefaultExtension
    {
        /// <summary>
        /// 第一个满足条件的元素，没有时返回默认值
        /// </summary>
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> func)
        {
            foreach (TSource item in source)
            {
                if (func.Invoke(item))
                {
                    return item;
                }
            }
            return default(TSource);
        }
    }
}
