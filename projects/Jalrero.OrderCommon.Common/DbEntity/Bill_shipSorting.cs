/*
 * Wraps one row of the bill_shipSorting table in an EntityCustom and exposes its columns as typed
 * properties. Integer columns are read through DataConvert.ToInt and text columns through
 * DataConvert.ToString. Setters store values unchanged. The static helpers clone an instance, join
 * one field's values across a list, and fill a list from a DataTable row by row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
	public class Bill_shipSorting : BaseEntity
	{
		private EntityCustom entityCus;
		public Bill_shipSorting()
		{
			// Ties the store to the table name bill_shipSorting. Each instance has its own store.
			this.entityCus = new EntityCustom("bill_shipSorting");
		}
		public override EntityCustom EntityCustom
		{
			get
			{
				return this.entityCus;
			}
		}
	
		public int Id
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["id"]);
			}
			set
			{
				this.entityCus["id"] = value;
			}
		}
		public int SysId
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["sysId"]);
			}
			set
			{
				this.entityCus["sysId"] = value;
			}
		}
		public string Province
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["province"]);
			}
			set
			{
				this.entityCus["province"] = value;
			}
		}
		public string City
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["city"]);
			}
			set
			{
				this.entityCus["city"] = value;
			}
		}
		public string Area
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["area"]);
			}
			set
			{
				this.entityCus["area"] = value;
			}
		}
		public string ShipCompany
		{
			get
			{
				// ShipCompany holds the name as text, while ShipCompanyId holds an int. The two
				// are separate columns and this class does not keep them in step.
				return  DataConvert.ToString(this.entityCus["shipCompany"]);
			}
			set
			{
				this.entityCus["shipCompany"] = value;
			}
		}
		public int ShipCompanyId
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["shipCompanyId"]);
			}
			set
			{
				this.entityCus["shipCompanyId"] = value;
			}
		}
		public int Districtid
		{
			get
			{
				// Stored under the lower-case key "districtid". Getter and setter must keep that
				// exact spelling.
				return  DataConvert.ToInt(this.entityCus["districtid"]);
			}
			set
			{
				this.entityCus["districtid"] = value;
			}
		}
		public int Level
		{
			get
			{
				// A raw int. This class gives it no range or meaning.
				return  DataConvert.ToInt(this.entityCus["level"]);
			}
			set
			{
				this.entityCus["level"] = value;
			}
		}
		

		/// <summary>
		/// Copies the row by replacing the new instance's store with EntityCustom.Clone of this
		/// one.
		/// </summary>
		public Bill_shipSorting Clone()
		{
			Bill_shipSorting obj = new Bill_shipSorting();
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		/// <summary>
		/// A null or empty list returns null. Otherwise the stores go to ValuesConnectUtil in list
		/// order with the given separator, wrap type and trim flag.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_shipSorting> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			if (list == null || list.Count <= 0)
			{
				return null;
			}
			IList<EntityCustom> listEntityCustom = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				listEntityCustom.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(listEntityCustom, fieldName, connectChar, wrapCharType, trim);
		}
		public static string ConnectValuesWithChar(IList<Bill_shipSorting> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Uses ',' as the separator.
			return Bill_shipSorting.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
        /// 将datatable数据转换成实体类对象的list集合
        /// </summary>
        /// <param name="dt">要转换的datatable</param>
        /// <returns>实体类对象list集合</returns>
        public static IList<Bill_shipSorting> TransDataTableToEntityList(DataTable dt)
        {
			// Zero rows give an empty list rather than null. dt must not be null.
			IList<Bill_shipSorting> resultList = new List<Bill_shipSorting>();
            Bill_shipSorting obj = null;
            for(int i=0;i<dt.Rows.Count;i++)
            {
				obj = new Bill_shipSorting();
				foreach (DataColumn column in dt.Columns)
				{
					// Every column is stored under its own name, including any with no matching
					// property.
					obj.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
				}
                resultList.Add(obj);
            }
            return resultList;
        }

    }
    
}
