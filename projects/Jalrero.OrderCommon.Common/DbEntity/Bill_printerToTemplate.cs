/*
 * Wraps one row of the bill_printerToTemplate table in an EntityCustom and exposes its five
 * columns as typed properties that convert on read and store raw on write. It also has the same
 * static helpers: Clone, joining one field's values across a list, and building a list from a
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
	public class Bill_printerToTemplate : BaseEntity
	{
		private EntityCustom entityCus;
		public Bill_printerToTemplate()
		{
			// Ties this store to the table name bill_printerToTemplate. Each instance gets its own
			// store.
			this.entityCus = new EntityCustom("bill_printerToTemplate");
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
		public DateTime Modifytime
		{
			get
			{
				// The key is "modifytime" in lower case. The getter and setter must use the same
				// spelling.
				return  DataConvert.ToDateTime(this.entityCus["modifytime"]);
			}
			set
			{
				this.entityCus["modifytime"] = value;
			}
		}
		public string Printers
		{
			get
			{
				// Returned as a single string. This class does not split or validate it.
				return  DataConvert.ToString(this.entityCus["printers"]);
			}
			set
			{
				this.entityCus["printers"] = value;
			}
		}
		public int Logisticstmpid
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["logisticstmpid"]);
			}
			set
			{
				this.entityCus["logisticstmpid"] = value;
			}
		}
		public string Logisticstmpname
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["logisticstmpname"]);
			}
			set
			{
				this.entityCus["logisticstmpname"] = value;
			}
		}
		

		/// <summary>
		/// Replaces the new instance's store with EntityCustom.Clone of this one, so the copy
		/// starts with the same column values.
		/// </summary>
		public Bill_printerToTemplate Clone()
		{
			Bill_printerToTemplate obj = new Bill_printerToTemplate();
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		/// <summary>
		/// A null or empty list returns null before ValuesConnectUtil is called. Otherwise the
		/// stores are passed in list order.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_printerToTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
		public static string ConnectValuesWithChar(IList<Bill_printerToTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Fixes the separator to ',' and otherwise behaves like the full overload.
			return Bill_printerToTemplate.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
        /// 将datatable数据转换成实体类对象的list集合
        /// </summary>
        /// <param name="dt">要转换的datatable</param>
        /// <returns>实体类对象list集合</returns>
        public static IList<Bill_printerToTemplate> TransDataTableToEntityList(DataTable dt)
        {
			// Zero rows give an empty list. dt itself must not be null.
			IList<Bill_printerToTemplate> resultList = new List<Bill_printerToTemplate>();
            Bill_printerToTemplate obj = null;
            for(int i=0;i<dt.Rows.Count;i++)
            {
				obj = new Bill_printerToTemplate();
				foreach (DataColumn column in dt.Columns)
				{
					// Copies each cell under its column name, so extra columns are kept in the
					// store even without a matching property.
					obj.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
				}
                resultList.Add(obj);
            }
            return resultList;
        }

    }
    
}
