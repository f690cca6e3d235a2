/*
 * Typed view of one item short-name record held in an EntityCustom named bill_itemShortName. Each
 * property, from Itemname and Itemshortname to Onlinekey and Shopid, reads its lowercase key
 * through DataConvert and writes the raw value back. Rows arrive through
 * TransDataTableToEntityList and copies through Clone, and ConnectValuesWithChar joins one field
 * of many records via ValuesConnectUtil.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
	/// <summary>
	/// Entity - 商品简称表  
	/// </summary>
	public class Bill_itemShortName : BaseEntity
	{
		/// <summary>
		/// Backing store shared by every property, set in the constructor and replaced only in
		/// Clone.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_itemShortName()
		{
			this.entityCus = new EntityCustom("bill_itemShortName");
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
		//  - 商品名称
		/// <summary>
		public string Itemname
		{
			get { return DataConvert.ToString(this.entityCus["itemname"]); }
			set { this.entityCus["itemname"] = value; }
		}
		/// <summary>
		//  - 商品简称
		/// <summary>
		public string Itemshortname
		{
			get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
			set { this.entityCus["itemshortname"] = value; }
		}
		/// <summary>
		//  - 编码
		/// <summary>
		public string Code
		{
			get { return DataConvert.ToString(this.entityCus["code"]); }
			set { this.entityCus["code"] = value; }
		}
		/// <summary>
		//  - 在线唯一标识
		/// <summary>
		public string Onlinekey
		{
			get { return DataConvert.ToString(this.entityCus["onlinekey"]); }
			set { this.entityCus["onlinekey"] = value; }
		}
		/// <summary>
		//  - 修改时间
		/// <summary>
		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
			set { this.entityCus["modifytime"] = value; }
		}
		/// <summary>
		//  - 店铺
		/// <summary>
		public int Shopid
		{
			get { return DataConvert.ToInt(this.entityCus["shopid"]); }
			set { this.entityCus["shopid"] = value; }
		}
		#endregion
 
		/// <summary>
		/// 克隆该实体
		/// </summary> 
		/// <returns></returns>
		public Bill_itemShortName Clone()
		{
			Bill_itemShortName obj = new Bill_itemShortName();
			// Replaces the new object's store with the result of entityCus.Clone(), dropping the
			// store the constructor built.
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		 
		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_itemShortName> list,string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
			// Null or empty input returns null before ValuesConnectUtil is called.
			if (list == null || list.Count <= 0)
				return null;
			System.Collections.Generic.IList<EntityCustom> list2 = new System.Collections.Generic.List<EntityCustom>();
			// Collects each record's EntityCustom, keeping list order.
			for (int i = 0; i < list.Count; i++)
				list2.Add(list[i].EntityCustom);
			return ValuesConnectUtil.ConnectValuesWithChar(list2, fieldName, connectChar, wrapCharType, trim);
		}

		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_itemShortName> list,string fieldName, WrapCharType wrapCharType,bool trim)
		{
			// Fixes the separator at ',' and keeps the null-on-empty rule.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}
		 
		
		public static System.Collections.Generic.IList<Bill_itemShortName> TransDataTableToEntityList(System.Data.DataTable dt)
		{          
		 	System.Collections.Generic.IList<Bill_itemShortName> resultList = new System.Collections.Generic.List<Bill_itemShortName>();
			                           
			Bill_itemShortName obj = null;
			// Builds one record per row, and zero rows give an empty list rather than null.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				obj = new Bill_itemShortName();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
				    // Copies every column by name, including columns that no property reads; a
				    // property sees a column only when its name is the property's key, such as
				    // itemshortname.
				    obj.EntityCustom.SetValue(dc.ColumnName,dt.Rows[i][dc]);
				}
				resultList.Add(obj);
			}
			return resultList;
		}

	}
}
