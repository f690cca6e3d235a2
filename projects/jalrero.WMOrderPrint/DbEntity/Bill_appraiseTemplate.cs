/*
 * Wraps one record of the bill_appraiseTemplate store in typed properties. Each getter reads the
 * shared EntityCustom by a lowercase key and converts it with DataConvert, and each setter writes
 * the raw value back under the same key. TransDataTableToEntityList builds instances from a
 * DataTable, Clone copies one through its store, and ConnectValuesWithChar joins one field across
 * many instances via ValuesConnectUtil.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
	/// <summary>
	/// Entity - 评价模板表 
	/// </summary>
	public class Bill_appraiseTemplate : BaseEntity
	{
		/// <summary>
		/// Single backing store for every property, set in the constructor and replaced only by
		/// Clone.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_appraiseTemplate()
		{
			this.entityCus = new EntityCustom("bill_appraiseTemplate");
		}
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
		//  - 评价等级
		/// <summary>
		public int Appraiselevel
		{
			get { return DataConvert.ToInt(this.entityCus["appraiselevel"]); }
			set { this.entityCus["appraiselevel"] = value; }
		}
		/// <summary>
		//  - 评价内容
		/// <summary>
		public string Appraisecontent
		{
			get { return DataConvert.ToString(this.entityCus["appraisecontent"]); }
			set { this.entityCus["appraisecontent"] = value; }
		}
		/// <summary>
		//  - 是否为默认
		/// <summary>
		public bool IsDefault
		{
			get { return DataConvert.ToBoolean(this.entityCus["isdefault"]); }
			set { this.entityCus["isdefault"] = value; }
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
		public Bill_appraiseTemplate Clone()
		{
			Bill_appraiseTemplate obj = new Bill_appraiseTemplate();
			// Swaps in the store returned by entityCus.Clone(), so the store the constructor made
			// is discarded.
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		 
		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_appraiseTemplate> list,string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list yields null, not an empty string.
			if (list == null || list.Count <= 0)
				return null;
			System.Collections.Generic.IList<EntityCustom> list2 = new System.Collections.Generic.List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
				list2.Add(list[i].EntityCustom);
			return ValuesConnectUtil.ConnectValuesWithChar(list2, fieldName, connectChar, wrapCharType, trim);
		}

		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_appraiseTemplate> list,string fieldName, WrapCharType wrapCharType,bool trim)
		{
			// Fixes the separator at ','; the full overload's null-on-empty rule still applies.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}
		 
		
		public static System.Collections.Generic.IList<Bill_appraiseTemplate> TransDataTableToEntityList(System.Data.DataTable dt)
		{          
		 	System.Collections.Generic.IList<Bill_appraiseTemplate> resultList = new System.Collections.Generic.List<Bill_appraiseTemplate>();
			                           
			Bill_appraiseTemplate obj = null;
			// Makes one new entity per row, so list order follows row order, and an empty table
			// gives an empty list rather than null.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				obj = new Bill_appraiseTemplate();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
				    // Every column is copied under its own name, so a property sees a value only
				    // when that name is the key it reads, such as appraiselevel.
				    obj.EntityCustom.SetValue(dc.ColumnName,dt.Rows[i][dc]);
				}
				resultList.Add(obj);
			}
			return resultList;
		}

	}
}
