/*
 * Models one print-settings record in an EntityCustom store named "bill_printSet". Its properties
 * hold printer choices and default template or logistics ids, converted with DataConvert on read
 * and stored raw on write. Clone copies the store into a new entity. TransDataTableToEntityList
 * builds one entity per row, and ConnectValuesWithChar joins one field across several entities
 * through ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.DbEntity
{
#region >>>Bill_printSet entity class -- 打印设置<<<
	/// <summary>
	/// Bill_printSet entity class. [打印设置]
	/// </summary>
	[Serializable]
	public class Bill_printSet : BaseEntity
	{
		#region >> Constructor
		/// <summary>
		/// Every property below reads and writes this store, and no other copy of the values exists
		/// on the object.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_printSet()
		{
			entityCus = new EntityCustom("bill_printSet");
		}

		#endregion

        #region >> CustomObject

        /// <summary>
        /// This is the access point the static helpers use for each entity's data.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #endregion

        #region >> Fields
	
		[System.Diagnostics.DebuggerNonUserCode]
        public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
            set{ entityCus["id"] = value; }
		}

		/// <summary>
		/// Read with DataConvert.ToBoolean, so the stored cell may be any value that converter
		/// accepts, not only a bool.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public bool Usemultiprinter
		{
			get{ return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
            set{ entityCus["usemultiprinter"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public DateTime Modifytime
		{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set{ entityCus["modifytime"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Logisticsprinters
		{
			// The printer list is kept as one string. This class does not split or parse it.
			get{ return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set{ entityCus["logisticsprinters"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int Defaultlogisticsid
		{
			// Only the id is kept here; nothing in this class looks up the record it points to.
			get{ return DataConvert.ToInt(entityCus["defaultlogisticsid"]); }
            set{ entityCus["defaultlogisticsid"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int Defaultinvoicetmpid
		{
			get{ return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]); }
            set{ entityCus["defaultinvoicetmpid"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Invoicetmpprinter
		{
			get{ return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
            set{ entityCus["invoicetmpprinter"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public bool Fixlogisticsprintertotmp
		{
			get{ return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]); }
            set{ entityCus["fixlogisticsprintertotmp"] = value; }
		}

		#endregion 
	
		/// <summary>
		/// 克隆自身类
		/// </summary>
		public Bill_printSet Clone()
		{
			Bill_printSet result = new Bill_printSet();
            // The constructor's empty store is overwritten with the clone of this entity's store.
            result.entityCus = this.entityCus.Clone(); 
			return result;
		}

		#region >> 静态方法

		/// <summary>
		/// 连接实体集中某字段的值
		/// </summary>
		/// <param name="list">实体集合</param>
		/// <param name="fieldName">字段名称：如Book_Name，大小写敏感</param>
		/// <param name="connectChar"></param>
		/// <param name="wrapCharType">链接值时采用的包裹字符类型</param>
		/// <param name="trim">是否将字符串类型的值TrimEnd再进行连接</param>
		/// <returns>note: if list null or count <=0 return null</returns>
		public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, char connectChar
				, WrapCharType wrapCharType, bool trim)
		{
			// Null or empty lists give null instead of calling ValuesConnectUtil.
			if (list == null || list.Count <= 0) return null;

            IList<EntityCustom> innerList = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				innerList.Add(list[i].EntityCustom);
			}

            return ValuesConnectUtil.ConnectValuesWithChar(innerList, fieldName, connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 连接实体集中某字段的值
		/// </summary>
		/// <param name="list">实体集合</param>
		/// <param name="fieldName">字段名称：如Book_Name，大小写敏感</param>
		/// <param name="wrapCharType">链接值时采用的包裹字符类型</param>
		/// <param name="trim">是否将字符串类型的值TrimEnd再进行连接</param>
		/// <returns></returns>
		public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName	, WrapCharType wrapCharType, bool trim)
		{
			// This overload defaults the separator to a comma.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
		/// 转换DataTable到实体集中
		/// </summary>
		public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt)
		{
			// A table with no rows gives an empty list; a null table throws on dt.Rows.
			IList<Bill_printSet> result = new List<Bill_printSet>();
			Bill_printSet retEntity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				retEntity = new Bill_printSet();

				foreach (DataColumn dc in dt.Columns)
				{
                    // Each cell is copied under its column name, so a column must be named like a
                    // getter key, such as "usemultiprinter", for the value to be readable through
                    // that property.
                    retEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				result.Add(retEntity);
			}

			return result;
		}
		
		#endregion 
	}
#endregion

}
