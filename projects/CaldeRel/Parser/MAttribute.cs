using System;
using System.Reflection;

namespace CaldeRel.Parser
{
	/// <summary>
	/// Holds reflection data for one mapped member: item and list names, their Types, and a
	/// MethodInfo.
	/// </summary>
	public class MAttribute
	{
		private string itemName;
		private Type itemType;
		private string listName;
		private Type listType;
		private MethodInfo method;

		/// <summary>
		/// get / set for parameter ItemName.
		/// </summary>
		public string ItemName
		{
			get { return itemName; }
			set { itemName = value; }
		}

		/// <summary>
		/// get / set for parameter ItemType.
		/// </summary>
		public Type ItemType
		{
			get { return itemType; }
			set { itemType = value; }
		}

		/// <summary>
		/// get / set for parameter ListName.
		/// </summary>
		public string ListName
		{
			get { return listName; }
			set { listName = value; }
		}

		/// <summary>
		/// get / set for parameter ListType.
		/// </summary>
		public Type ListType
		{
			get { return listType; }
			set { listType = value; }
		}

		/// <summary>
		/// get / set for parameter Method.
		/// </summary>
		public MethodInfo Method
		{
			get { return method; }
			set { method = value; }
		}
	}
}
