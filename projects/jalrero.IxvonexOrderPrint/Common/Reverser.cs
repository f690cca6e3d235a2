// Reverser: this tool's copy of the Kuaishou tool's comparer (part 250), which the order list's sort by receiver takes; no part holds this tool's.
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.Common
{
    // <summary>
    // 用于排序算法的接口：IComparer。
    // </summary>
    // <typeparam name="T">表示要排序的对象类型，可用任何类型定义。</typeparam>
    public class Reverser<T> : System.Collections.Generic.IComparer<T>
    {
        private System.Type type;
        private ReverserInfo info = new ReverserInfo();

        // <summary>
        // 通过指定属性、排序方向、数据类型来构建一个 Reverser&lt;T> 对象的新实例。
        // </summary>
        // <param name="type">表示 Reverser&lt;T> 对象排序所使用的数据类型。</param>
        // <param name="name">指定排序的属性名称。</param>
        // <param name="direction">指定排序方向，有 ASC（升序）和 DESC（降序）。</param>
        public Reverser(System.Type type, string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            info.name = name;
            // ASC is the field's default value, so only a non-ASC direction needs storing.
            if (direction != ReverserInfo.Direction.ASC)
                info.direction = direction;
        }

        // <summary>
        // 通过指定属性、排序方向、数据类型全限定名称来构建一个 Reverser&lt;T> 对象的新实例。
        // </summary>
        // <param name="className">指定数据类型的全限定名称。</param>
        // <param name="name">指定排序的属性名称。</param>
        // <param name="direction">指定排序方向，有 ASC（升序）和 DESC（降序）。</param>
        public Reverser(string className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                // Passing true makes an unknown class name throw. The catch rethrows only the
                // message, so the original exception type and stack trace are lost.
                type = System.Type.GetType(className, true);
                info.name = name;
                info.direction = direction;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        // <summary>
        // 通过指定一个类型实例、排序方向、数据类型来构建一个 Reverser&lt;T> 对象的新实例。
        // </summary>
        // <param name="t">通过类型实例 t 来指定排序的属性名称。</param>
        // <param name="name">指定排序的属性名称。</param>
        // <param name="direction">指定排序方向，有 ASC（升序）和 DESC（降序）。</param>
        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            // Uses the runtime type of t, which may be a subclass of T, so a null t throws here.
            type = t.GetType();
            info.name = name;
            info.direction = direction;
        }

        /// <summary>
        /// Each comparison reads the named public instance property through reflection. A missing
        /// property name throws during sorting, not at construction.
        /// </summary>
        int System.Collections.Generic.IComparer<T>.Compare(T t1, T t2)
        {
            object value1 = type.InvokeMember(
                info.name, 
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public | 
                System.Reflection.BindingFlags.GetProperty,
                null, t1, null);
            object value2 = type.InvokeMember(
                info.name, 
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public | 
                System.Reflection.BindingFlags.GetProperty, 
                null, t2, null);
            // Descending order is produced by swapping the operands rather than negating the
            // result.
            if (info.direction != ReverserInfo.Direction.ASC)
                Swap(ref value1, ref value2);
            // Strings compare without regard to case using the current culture. Other values must
            // implement IComparable, and null sorts before any value.
            System.Collections.IComparer c = new System.Collections.CaseInsensitiveComparer();
            return c.Compare(value1, value2);
        }
        private void Swap(ref object x, ref object y)
        {
            object t = null;
            t = x;
            x = y;
            y = t;
        }
    }

    // <summary>
    // Reverser 使用的相关信息。
    // </summary>
    public struct ReverserInfo
    {
        // <summary>
        // 属性名称。
        // </summary>
        public string name;

        // <summary>
        // 枚举－－默认排序方向(include:asc,desc)。
        // </summary>
        public enum Direction
        {
            // <summary>
            // 升序
            // </summary>
            ASC,

            // <summary>
            // 升序（同 ASC）
            // </summary>
            Ascending = ASC,

            // <summary>
            // 降序
            // </summary>
            DESC
        }

        // <summary>
        // 枚举－－模块名称(include:customer,form,field,server)。
        // </summary>
        public enum Target
        {
            // <summary>
            // 客户模块
            // </summary>
            CUSTOMER,

            // <summary>
            // 表单模块
            // </summary>
            FORM,

            // <summary>
            // 字段模块
            // </summary>
            FIELD,

            // <summary>
            // 服务器模块
            // </summary>
            SERVER
        }

        // <summary>
        // 排序方向。
        // </summary>
        public Direction direction;

        // <summary>
        // 模块名称。
        // </summary>
        public Target target;
    }
}
