/*
 * Sorts objects of T by one named public property that is read through reflection, for use as an
 * IComparer<T> in List.Sort and similar calls. Each constructor sets the type to reflect on and
 * fills a ReverserInfo with the property name and direction. Compare reads that property from both
 * items and compares the values without regard to case, reversing the order for any direction
 * other than Up.
 */
namespace Jalrero.OrderCommon.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    public class Reverser<T> : IComparer<T>
    {
        private Type type;
        private ReverserInfo info;

        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            // Only this constructor skips storing Up, which leaves info.direction at its default;
            // the other two store the direction as given.
            this.type = type;
            this.info.name = name;
            if (direction != ReverserInfo.Direction.Up)
            {
                this.info.direction = direction;
            }
        }

        public Reverser(string className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                // Passing true makes GetType throw when the class name cannot be resolved; the
                // catch rethrows a plain Exception that carries only the message.
                this.type = Type.GetType(className, true);
                this.info.name = name;
                this.info.direction = direction;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }

        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            this.type = t.GetType();
            this.info.name = name;
            this.info.direction = direction;
        }

        int IComparer<T>.Compare(T t1, T t2)
        {
            // The name must be a public instance property readable on type; each comparison does
            // two reflection lookups.
            object xValue = this.type.InvokeMember(this.info.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, t1, null);
            object yValue = this.type.InvokeMember(this.info.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, t2, null);
            // Swapping the two values flips the sign of the result, so any direction other than Up
            // sorts in descending order.
            if (this.info.direction != ReverserInfo.Direction.Up)
            {
                this.Swap(ref xValue, ref yValue);
            }
            // CaseInsensitiveComparer compares strings without regard to case, using the current
            // culture, and compares other values through IComparable; for example "apple" and
            // "Apple" compare as equal.
            return new CaseInsensitiveComparer().Compare(xValue, yValue);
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
