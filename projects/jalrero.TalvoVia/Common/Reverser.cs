// Reverser: no part of this tool holds it; written after the Amazon tool's Reverser (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// Reverser<T>: the comparer by one property that OrderListDao sorts the order list with (by ReverserInfo, part 212); no part of this tool
// holds it. Written like the other order tools' own copies (e.g. jalrero.PDDOrderPrint.Common.Reverser, part 191), with only the
// constructor this tool calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace jalrero.TalvoVia.Common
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
}
