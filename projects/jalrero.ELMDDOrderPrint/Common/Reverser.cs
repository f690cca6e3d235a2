/*
 * Orders items of type T by one public property chosen by name. Compare reads that property from
 * both items by reflection on a stored Type, swaps the pair for any direction other than ASC, and
 * passes the pair to a case-insensitive comparer. The three constructors differ only in how they
 * get that Type: given directly, resolved from a class name, or taken from a sample item's runtime
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace jalrero.ELMDDOrderPrint.Common
{
    public struct ReverserInfo
    {
        public enum Direction
        {
            ASC, //升序
            DESC //降序
        }

        public enum Target
        {
            CUSTOMER, //针对自定义类型
            FORM, //针对窗口控件，如ListBox\\ComboBox等
            FIELD, //针对数组
            SERVER //直接从数据库返回排序结果（自定义数据类型必须有按照需要排序的的字段名称）
        }

        public string name;
        public Direction direction;
        public Target target;

    }

    public class Reverser<T> : IComparer<T>
    {
        Type type;
        ReverserInfo info;

        //自定义类型数组
        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            info.name = name;
            // A new struct already holds ASC, the zero value, so skipping the assignment for ASC
            // gives the same result as making it.
            if (direction != ReverserInfo.Direction.ASC)
            {
                info.direction = direction;
            }
        }

        public Reverser(string className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                // With throwOnError set to true, an unknown class name throws. The catch rethrows
                // only the message, as a plain Exception.
                type = System.Type.GetType(className, true);
                info.name = name;
                info.direction = direction;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
        }


        //窗口控件数组
        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            type = t.GetType();
            info.name = name;
            info.direction = direction;
        }

        // 实现 IComparer 接口的方法 
        int IComparer<T>.Compare(T t1, T t2)
        {
            object x = type.InvokeMember(info.name, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, t1, null);
            object y = type.InvokeMember(info.name, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, t2, null);
            if (info.direction != ReverserInfo.Direction.ASC)// 降序 
            {
                Swap(ref x, ref y);
            }
            // Two strings compare ignoring case under the current culture, and other values
            // compare through IComparable, with null sorting first. If no such public property
            // exists, InvokeMember above throws.
            return new CaseInsensitiveComparer().Compare(x,y);

        }

        private void Swap(ref object x, ref object y)
        {
            object t = null;
            t = x;
            x = y;
            y = t;
        }
    }
}
