/*
 * Sorting comparer that reads one named public instance property from both items by reflection and
 * compares the values with CaseInsensitiveComparer, so strings compare without regard to letter
 * case. Any direction other than ASC swaps the two values, which gives descending order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Common
{
	public class Reverser<T> : IComparer<T>
	{
		private Type type;

		private ReverserInfo	info;

		public Reverser(Type type, string name, ReverserInfo.Direction direction)
		{
			this.type = type;
			this.info.name		= name;
			if(direction != ReverserInfo.Direction.ASC)
				this.info.direction	= direction;
		}
  
		public Reverser(string className, string name, ReverserInfo.Direction direction)
		{
			try
			{
				// Throws when className cannot be resolved; the catch rethrows a plain Exception
				// that carries only the message.
				this.type = Type.GetType(className, true);
		        
				this.info.name		= name;
				this.info.direction	= direction;
			}
			catch(Exception e)
			{
				throw new System.Exception(e.Message);
			}
		}

		public Reverser(T t, string name, ReverserInfo.Direction direction)
		{
			type = t.GetType();

			this.info.name		= name;
			this.info.direction = direction;
		}
       
		int System.Collections.Generic.IComparer<T>.Compare(T t1, T t2)
		{
		    // A property name the type lacks makes InvokeMember throw in the middle of sorting.
		    object val1 = type.InvokeMember(info.name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance, null, t1, null);
		    object val2 = type.InvokeMember(info.name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance, null, t2, null);
		 
		    if(info.direction != ReverserInfo.Direction.ASC)
		        Swap(ref val1, ref val2);
		 
		    return new System.Collections.CaseInsensitiveComparer().Compare(val1, val2);
		}

		private void Swap(ref object x, ref object y)
		{
			object temp = null;

			temp = x;
			x    = y;
			y    = temp;
		}
	}
}
