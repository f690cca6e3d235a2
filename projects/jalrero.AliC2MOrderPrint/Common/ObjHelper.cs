/*
 * Sorts objects by one named property. Reverser<T> implements IComparer<T>: it reads that public
 * instance property from both items through reflection on a stored Type, then compares the values
 * case-insensitively. For descending order it swaps the operands. ReverserInfo carries the
 * property name and direction that each constructor stores.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace jalrero.AliC2MOrderPrint.Common
{
    public struct ReverserInfo
    {
        public enum Direction
        {
            //升序
            ASC = 0,
            //降序
            DESC = 1
        }
        public enum Target
        {
            CUSTOMER = 0,
            FORM = 1,
            FIELD = 2,
            SERVER = 3

        }
        //排序依据（属性名）
        public string name;
        public Direction direction;
        public Target target;
    }
    /// <summary>
    /// 实现IComparer接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Reverser<T> : IComparer<T>
    {
        private Type type;
        private ReverserInfo info;

        /// <summary>
        /// info is a struct field whose direction defaults to ASC (0), so only a non-ASC direction
        /// needs assigning, and the outcome matches the other constructors.
        /// </summary>
        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            info.name = name;
            if (direction != ReverserInfo.Direction.ASC)
            {
                info.direction = direction;
            }
        }
        public Reverser(string className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                this.type = System.Type.GetType(className, true);
                info.name = name;
                info.direction = direction;
            }
            catch (Exception ex)
            {
                // Rethrows as a base Exception carrying only the message, so the original
                // exception type and stack trace are not passed on.
                throw new Exception(ex.Message);
            }
        }

        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            // Uses the runtime type of the sample item, so t must not be null.
            this.type = t.GetType();
            info.name = name;
            info.direction = direction;
        }

        /// <summary>
        /// This is an explicit implementation, reachable only through an IComparer&lt;T&gt;
        /// reference such as the one List&lt;T&gt;.Sort receives. A missing property, or an item of
        /// another type, makes InvokeMember throw.
        /// </summary>
        int IComparer<T>.Compare(T t1, T t2)
        {
            object o1 = type.InvokeMember(info.name, BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance, null, t1, null);
            object o2 = type.InvokeMember(info.name, BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance, null, t2, null);
            if (info.direction != ReverserInfo.Direction.ASC)
            {
                // Descending order swaps the operands instead of negating the result: values 1 and
                // 2 are compared as 2 against 1 and give a positive result.
                Swap(ref o1, ref o2);
            }
            // Strings are compared ignoring case; other values go through the default comparer,
            // which orders null before any non-null value.
            return new CaseInsensitiveComparer().Compare(o1, o2);
        }

        private void Swap(ref object x, ref object y)
        {
            object temp = null;
            temp = x;
            x = y;
            y = temp;
        }
    }
}
