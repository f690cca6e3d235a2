/*
 * Represents one export field setting as typed properties over an EntityCustom store named
 * bill_exportField. Getters convert stored values with DataConvert (Canexport via ToBoolean,
 * Sortindex via ToInt), and setters store the raw value. Static helpers turn a DataTable into a
 * list of these entities and join one field across a list through ValuesConnectUtil, while Clone
 * duplicates an entity through its store.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
	/// <summary>
	/// Entity - 导出字段类 
	/// </summary>
	public class Bill_exportField : BaseEntity
	{
		/// <summary>
		/// All property values live here; no other field of the class holds state.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_exportField()
		{
			this.entityCus = new EntityCustom("bill_exportField");
		}
		/// <summary>
		/// Exposes the same store to BaseEntity callers and to the static helpers below.
		/// </summary>
		public override EntityCustom EntityCustom
		{
			get { return this.entityCus; }
		}

		#region The properties of entity
 
		/// <summary>
		//  - ID
		/// <summary>
		public int Id
		{
			get { return DataConvert.ToInt(this.entityCus["id"]); }
			set { this.entityCus["id"] = value; }
		}
		/// <summary>
		//  - 名称
		/// <summary>
		public string Fieldname
		{
			get { return DataConvert.ToString(this.entityCus["fieldname"]); }
			set { this.entityCus["fieldname"] = value; }
		}
		/// <summary>
		//  - 编码
		/// <summary>
		public string Fieldcode
		{
			get { return DataConvert.ToString(this.entityCus["fieldcode"]); }
			set { this.entityCus["fieldcode"] = value; }
		}
		/// <summary>
		//  - 是否启用
		/// <summary>
		public bool Canexport
		{
			get { return DataConvert.ToBoolean(this.entityCus["canexport"]); }
			set { this.entityCus["canexport"] = value; }
		}
		/// <summary>
		//  - 排序
		/// <summary>
		public int Sortindex
		{
			get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
			set { this.entityCus["sortindex"] = value; }
		}
		/// <summary>
		//  - 修改时间
		/// <summary>
		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
			set { this.entityCus["modifytime"] = value; }
		}
		#endregion
 
		/// <summary>
		/// 克隆该实体
		/// </summary> 
		/// <returns></returns>
		public Bill_exportField Clone()
		{
			Bill_exportField obj = new Bill_exportField();
			// The clone gets the store returned by entityCus.Clone() in place of the one its
			// constructor made.
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		 
		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_exportField> list,string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
			// Returns null, not an empty string, for a null or empty list.
			if (list == null || list.Count <= 0)
				return null;
			System.Collections.Generic.IList<EntityCustom> list2 = new System.Collections.Generic.List<EntityCustom>();
			// Only the stores are passed on, in list order.
			for (int i = 0; i < list.Count; i++)
				list2.Add(list[i].EntityCustom);
			return ValuesConnectUtil.ConnectValuesWithChar(list2, fieldName, connectChar, wrapCharType, trim);
		}

		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_exportField> list,string fieldName, WrapCharType wrapCharType,bool trim)
		{
			// Comma-separated form of the overload above.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}
		 
		
		public static System.Collections.Generic.IList<Bill_exportField> TransDataTableToEntityList(System.Data.DataTable dt)
		{          
		 	System.Collections.Generic.IList<Bill_exportField> resultList = new System.Collections.Generic.List<Bill_exportField>();
			                           
			Bill_exportField obj = null;
			// A DataTable with no rows produces an empty list, while a null one fails on dt.Rows.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				obj = new Bill_exportField();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
				    // Columns are stored under their own names; Sortindex, for instance, reads the
				    // key sortindex.
				    obj.EntityCustom.SetValue(dc.ColumnName,dt.Rows[i][dc]);
				}
				resultList.Add(obj);
			}
			return resultList;
		}

	}
}
