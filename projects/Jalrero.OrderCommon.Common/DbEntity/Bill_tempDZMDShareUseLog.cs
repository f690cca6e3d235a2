/*
 * Wraps one row of the bill_tempDZMDShareUseLog table, with an int Id and a string shareInfo, in
 * an EntityCustom. It adds the same clone, list-joining and DataTable-to-list helpers as the other
 * entity classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
	public class Bill_tempDZMDShareUseLog : BaseEntity
	{
		private EntityCustom entityCus;
		public Bill_tempDZMDShareUseLog()
		{
			// Ties the store to the table name bill_tempDZMDShareUseLog.
			this.entityCus = new EntityCustom("bill_tempDZMDShareUseLog");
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
		/// <summary>
		/// The property name starts in lower case, matching its key "shareInfo". Callers must use
		/// that exact name.
		/// </summary>
		public string shareInfo
		{
			get
			{
				// Returned as one string. This class does not parse or validate it.
				return  DataConvert.ToString(this.entityCus["shareInfo"]);
			}
			set
			{
				this.entityCus["shareInfo"] = value;
			}
		}
		

		/// <summary>
		/// Replaces the new instance's store with EntityCustom.Clone of this one.
		/// </summary>
		public Bill_tempDZMDShareUseLog Clone()
		{
			Bill_tempDZMDShareUseLog obj = new Bill_tempDZMDShareUseLog();
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		/// <summary>
		/// A null or empty list gives null. Otherwise the stores, in list order, are joined by
		/// ValuesConnectUtil.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_tempDZMDShareUseLog> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
		public static string ConnectValuesWithChar(IList<Bill_tempDZMDShareUseLog> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			return Bill_tempDZMDShareUseLog.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
        /// 将datatable数据转换成实体类对象的list集合
        /// </summary>
        /// <param name="dt">要转换的datatable</param>
        /// <returns>实体类对象list集合</returns>
        public static IList<Bill_tempDZMDShareUseLog> TransDataTableToEntityList(DataTable dt)
        {
			// An empty table yields an empty list. Each row becomes a new instance with every
			// column copied under its name.
			IList<Bill_tempDZMDShareUseLog> resultList = new List<Bill_tempDZMDShareUseLog>();
            Bill_tempDZMDShareUseLog obj = null;
            for(int i=0;i<dt.Rows.Count;i++)
            {
				obj = new Bill_tempDZMDShareUseLog();
				foreach (DataColumn column in dt.Columns)
				{
					obj.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
				}
                resultList.Add(obj);
            }
            return resultList;
        }

    }
    
}
