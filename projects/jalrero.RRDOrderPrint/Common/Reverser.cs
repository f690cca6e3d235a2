// Reverser<T> and ReverserInfo: the comparer by one property that the list dao (part 107, OrderListDao) sorts the mergeable orders with; no part
// of this tool holds them. Written like the other order tools' own copies (the Amazon and sale-count tools', after part 212's ReverserInfo),
// with only the constructor and direction this tool uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace jalrero.RRDOrderPrint.Common
{
    public class Reverser<T> : IComparer<T>
    {
        private Type type;
        private ReverserInfo info;

        /// <summary>
        /// 按类型 type 的属性 name 比较（不区分大小写），DESC 时倒序
        /// </summary>
        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            this.info.name = name;
            this.info.direction = direction;
        }

        int IComparer<T>.Compare(T t1, T t2)
        {
            object x = this.type.InvokeMember(this.info.name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, t1, null);
            object y = this.type.InvokeMember(this.info.name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, t2, null);
            return this.info.direction == ReverserInfo.Direction.ASC
                ? new CaseInsensitiveComparer().Compare(x, y)
                : new CaseInsensitiveComparer().Compare(y, x);
        }
    }

    /// <summary>
    /// 排序设置：字段名、方向
    /// </summary>
    public struct ReverserInfo
    {
        public enum Direction
        {
            ASC,
            DESC,
            Descending = DESC
        }

        public string name;
        public Direction direction;
    }
}
