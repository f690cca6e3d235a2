/*
 * Collection helpers: grouping and distinct-by on a key built from a selector, eager filtering,
 * list mapping through ModelTrans, chunking, round-robin splitting, string joining and ForEach.
 * GroupBy and DistinctBy share ConverTypeToString to turn the selected key into text: value types
 * and strings are converted directly, and other objects become their public property values joined
 * by underscores. Most methods fill new lists at once rather than deferring like LINQ.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Linq;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class IEnumerableExtension
	{
        #region Group
        /// <summary>
        /// list分组
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="func"></param>
        /// <returns></returns>
        public static IDictionary<string, ICollection<TSource>> GroupBy<TSource>(this IEnumerable<TSource> source, Func<TSource> func)
        {
            IDictionary<string, ICollection<TSource>> list = new Dictionary<string, ICollection<TSource>>();
            foreach (var item in source)
            {
                string value = string.Empty;
                // For a key object like { A = 1, B = "x" } the text is "1_x_", trimmed below to
                // "1_x"; an object without public properties falls back to ToString.
                var val = func.Invoke(item);
                value = ConverTypeToString(val);
                if(string.IsNullOrEmpty(value))
                {
                    if (val != null && val.GetType().GetProperties().Length >0)
                    {
                        PropertyInfo[] arry = val.GetType().GetProperties();
                        foreach (var pro in arry)
                        {
                            value += (pro.GetValue(val, null)) + "_";
                        }
                    }
                    else
                    {
                        value = (val).ToString();
                    }
                }
                value = value.TrimEnd('_');
                // A group is created the first time its key appears, and items keep their source
                // order within each group.
                if (!list.ContainsKey(value))
                {
                    list.Add(value, new List<TSource>());
                }
                list[value].Add(item);
            }
            return list;
        }
        #endregion

        #region 筛选
        /// <summary>
        /// select
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static IEnumerable<TSource> Select<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> func)
        {
            List<TSource> list = new List<TSource>();
            foreach (var item in source)
            {
                // Unlike LINQ Select this filters, and func runs once per item right away rather
                // than on enumeration.
                if(func.Invoke(item))
                {
                    list.Add(item);
                }
            }
            return list;
        }
        #endregion

        #region 实体转换
        /// <summary>
        /// list实体转换
        /// </summary>
        /// <typeparam name="source"></typeparam>
        /// <typeparam name="result"></typeparam>
        /// <param name="sourcelist"></param>
        /// <returns></returns>
        public static IList<result> ListModelTrans<source,result>(this IEnumerable<source> sourcelist) where source:class where result:class
        {
            List<result> model = new List<result>();
            foreach (var item in sourcelist)
            {
                // Each element is copied with ModelTrans, so the same name-and-type matching
                // applies; a null element throws there.
                model.Add(item.ModelTrans<source, result>());
            }
            return model;
        }
        #endregion

        #region 
        /// <summary>
        /// 数组转字符串
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ArrarToString(this IEnumerable<string> source)
        {
            return ArrarToString(source,string.Empty);
        }
        /// <summary>
        /// 分块
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="BlockSize"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<TSource>> Chunk<TSource>(this IEnumerable<TSource> source, int BlockSize)
        {
            if (source == null)
                throw new ArgumentNullException("数据源source为空");
            int count = 0;
            // Count enumerates source once and the loop below enumerates it again, so source must
            // be re-enumerable.
            int sum = Enumerable.Count(source);
            // A block size of 0 or 1, or a source of at most one item, returns the source itself
            // as the only chunk, not a copy.
            if (BlockSize <= 1 || sum <= 1)
            {
                return new List<IEnumerable<TSource>>() { source };
            }
            //创建集合
            IList<IEnumerable<TSource>> list = new List<IEnumerable<TSource>>();
            List<TSource> item = new List<TSource>();

            foreach (var temp in source)
            {
                item.Add(temp);
                // count is the zero-based index: with BlockSize 3 and 7 items, chunks close at
                // indexes 2 and 5, and the check below adds the leftover [6], giving sizes 3, 3,
                // 1.
                if (((count + 1) % BlockSize == 0 && count > 0) && item.Count > 0)
                {
                    list.Add(item);
                    item = new List<TSource>();
                }
                // When sum divides evenly, the last item has already closed a chunk, item is
                // empty, and no empty chunk is added.
                if (count == sum - 1 && item.Count > 0)
                {
                    list.Add(item);
                }
                count++;
            }
            return list;
        }

        /// <summary>
        /// 平均分块
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<TSource>> AvgChunk<TSource>(this IEnumerable<TSource> source, int num)
        {
            if (num <= 0)
                throw new ArgumentNullException("平均分配的数量num不能小于0");
            int sl = num;int sum = Enumerable.Count(source);
            // At most sum buckets are made, so no bucket stays empty; an empty source yields no
            // buckets.
            if (num > sum)
            {
                sl = sum;
            }
            IList<IEnumerable<TSource>> list = new List<IEnumerable<TSource>>();
            for (int i = 0; i < sl; i++)
            {
                list.Add(new List<TSource>());
            }
            int x = 0;
            foreach (var item in source)
            {
                ((list[x]) as List<TSource>).Add(item);
                x++;
                // Round robin: num 3 over items 1..7 gives [1,4,7], [2,5], [3,6]. When num exceeds
                // sum, x never reaches a missing bucket because only sum items exist.
                if (x >= num)
                {
                    x = 0;
                }
            }
            return list;
        }
        /// <summary>
        /// 数组转字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="LinkValue"></param>
        /// <returns></returns>
        public static string ArrarToString(this IEnumerable<string> source,string LinkValue)
        {
            if (source == null)
            {
                return string.Empty;
            }
            StringBuilder strbuilder = new StringBuilder();
            foreach (var item in source)
            {
                strbuilder.Append(item + LinkValue);
            }
            // TrimEnd strips any trailing characters from LinkValue's set, not one exact suffix:
            // items ["a","b,"] with "," give "a,b". With an empty LinkValue, TrimEnd gets no
            // characters and trims trailing white space instead.
            return strbuilder.ToString().TrimEnd(LinkValue.ToCharArray());
        }
        #endregion

        #region 类型转换为字符串
        /// <summary>
        /// 类型转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ConverTypeToString(object value)
        {
            // value must be non-null. An empty result tells GroupBy and DistinctBy to build the
            // key from the object's properties.
            Type type = value.GetType();
            if (type.IsValueType || type == typeof(string))
            {
                return DataConvert.ToString(value);
            }
            return string.Empty;
        }
        #endregion

        #region 循环处理方法
        public static void ForEach<T>(this IEnumerable<T> source,Action<T> action)
        {
            // A null action throws before any item is read; the loop then runs at once, not
            // lazily.
            if (action == null)
                throw new ArgumentNullException("action 为空!");
            foreach (var item in source)
            {
                action.Invoke(item);
            }
        }
        #endregion


        #region DistinctBy
        public static IEnumerable<TSource> DistinctBy<TSource>(this IEnumerable<TSource> source, Func<TSource> func)
        {

            var list = new List<TSource>();
            var hashCodeList = new List<int>();
            foreach (var item in source)
            {
                var value = func.Invoke(item);

                string delValue = ConverTypeToString(value);
                if (string.IsNullOrEmpty(delValue))
                {
                    if (value != null && value.GetType().GetProperties().Length > 0)
                    {
                        PropertyInfo[] arry = value.GetType().GetProperties();
                        foreach (var pro in arry)
                        {
                            delValue += (pro.GetValue(value, null)) + "_";
                        }
                    }
                    else
                    {
                        delValue = (value).ToString();
                    }
                }


                // Keeps the first item for each key, comparing key text by its hash code, in
                // first-seen order: keys "1","2","1" keep items 0 and 1.
                if (!hashCodeList.Contains(delValue.GetHashCode()))
                {
                    hashCodeList.Add(delValue.GetHashCode());
                    list.Add(item);
                }
            }
            return list;
        }
        #endregion
    }
}
