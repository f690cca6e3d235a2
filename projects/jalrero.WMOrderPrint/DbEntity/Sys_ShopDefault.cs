/*
 * Holds one shop's default settings as typed properties over an EntityCustom named
 * sys_ShopDefault. Getters convert with DataConvert, and setters store the raw value under the
 * same key. TransDataTableToEntityList fills instances from table rows, Clone copies one through
 * its store, and ConnectValuesWithChar joins a field across instances with ValuesConnectUtil.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
	/// <summary>
	/// Entity - 系统参数默认开关表 
	/// </summary>
	public class Sys_ShopDefault : BaseEntity
	{
		/// <summary>
		/// Sole holder of the property values, assigned in the constructor and swapped in Clone.
		/// </summary>
		private EntityCustom entityCus;

		public Sys_ShopDefault()
		{
			this.entityCus = new EntityCustom("sys_ShopDefault");
		}
		public override EntityCustom EntityCustom
		{
			get { return this.entityCus; }
		}

		#region The properties of entity
 
		/// <summary>
		//  - Id
		/// <summary>
		public int Id
		{
			get { return DataConvert.ToInt(this.entityCus["id"]); }
			set { this.entityCus["id"] = value; }
		}
		/// <summary>
		//  - 店铺Id
		/// <summary>
		public int Shopid
		{
			get { return DataConvert.ToInt(this.entityCus["shopid"]); }
			set { this.entityCus["shopid"] = value; }
		}
		/// <summary>
		//  - 店铺名称
		/// <summary>
		public string Shopname
		{
			get { return DataConvert.ToString(this.entityCus["shopname"]); }
			set { this.entityCus["shopname"] = value; }
		}
		/// <summary>
		//  - 发货地址ID
		/// <summary>
		public int deliveryAddressId
		{
			// This key keeps the mixed case deliveryAddressId, unlike the lowercase keys of the
			// other properties, so a source column must carry that name.
			get { return DataConvert.ToInt(this.entityCus["deliveryAddressId"]); }
			set { this.entityCus["deliveryAddressId"] = value; }
		}
		/// <summary>
		//  - 联系人信息
		/// <summary>
		public string Peopleinfo
		{
			get { return DataConvert.ToString(this.entityCus["peopleinfo"]); }
			set { this.entityCus["peopleinfo"] = value; }
		}
		/// <summary>
		//  - 备注
		/// <summary>
		public string Remark
		{
			get { return DataConvert.ToString(this.entityCus["remark"]); }
			set { this.entityCus["remark"] = value; }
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
		public Sys_ShopDefault Clone()
		{
			Sys_ShopDefault obj = new Sys_ShopDefault();
			// Takes the store produced by entityCus.Clone(), replacing the one the constructor
			// created.
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		 
		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Sys_ShopDefault> list,string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list gives null.
			if (list == null || list.Count <= 0)
				return null;
			System.Collections.Generic.IList<EntityCustom> list2 = new System.Collections.Generic.List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
				list2.Add(list[i].EntityCustom);
			return ValuesConnectUtil.ConnectValuesWithChar(list2, fieldName, connectChar, wrapCharType, trim);
		}

		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Sys_ShopDefault> list,string fieldName, WrapCharType wrapCharType,bool trim)
		{
			// Same as the full overload, with ',' as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}
		 
		
		public static System.Collections.Generic.IList<Sys_ShopDefault> TransDataTableToEntityList(System.Data.DataTable dt)
		{          
		 	System.Collections.Generic.IList<Sys_ShopDefault> resultList = new System.Collections.Generic.List<Sys_ShopDefault>();
			                           
			Sys_ShopDefault obj = null;
			// Each row becomes a fresh entity with its own store, so no two list items share one.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				obj = new Sys_ShopDefault();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
				    // Column names are used as keys as they come, so Shopname, for example, reads
				    // only a column stored as shopname.
				    obj.EntityCustom.SetValue(dc.ColumnName,dt.Rows[i][dc]);
				}
				resultList.Add(obj);
			}
			return resultList;
		}

	}
}
