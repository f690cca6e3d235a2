/*
 * Holds one record in an EntityCustom store created under the name "bill_fieldUpOn" and exposes
 * its columns as typed properties. Each getter converts the stored object with DataConvert, and
 * each setter writes the raw value back under the same key. Clone returns a new entity carrying a
 * cloned store. TransDataTableToEntityList builds one entity per DataTable row. The
 * ConnectValuesWithChar overloads gather the entities' stores and hand them to ValuesConnectUtil
 * to join one field across a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.DbEntity
{
#region >>>Bill_fieldUpOn entity class<<<
	/// <summary>
	/// Bill_fieldUpOn entity class. [field-upon]
	/// </summary>
	[Serializable]
	public class Bill_fieldUpOn : BaseEntity
	{
		#region >> Constructor
		/// <summary>
		/// This is the single backing store for every property below, so a value set through one
		/// property is what a later get of that property converts.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_fieldUpOn()
		{
			entityCus = new EntityCustom("bill_fieldUpOn");
		}

		#endregion

        #region >> CustomObject

        /// <summary>
        /// The static helpers reach each entity's data through this override rather than the
        /// private field.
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
	
		/// <summary>
		/// The attribute makes the debugger step over this accessor by default. The same pattern is
		/// used on every property in this class.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
            set{ entityCus["id"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string IsvField
		{
			get{ return DataConvert.ToString(entityCus["isvField"]); }
            set{ entityCus["isvField"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string CusField
		{
			get{ return DataConvert.ToString(entityCus["cusField"]); }
            set{ entityCus["cusField"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Field1
		{
			get{ return DataConvert.ToString(entityCus["field1"]); }
            set{ entityCus["field1"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Field2
		{
			get{ return DataConvert.ToString(entityCus["field2"]); }
            set{ entityCus["field2"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Field3
		{
			get{ return DataConvert.ToString(entityCus["field3"]); }
            set{ entityCus["field3"] = value; }
		}

		#endregion 
	
		/// <summary>
		/// 克隆自身类
		/// </summary>
		public Bill_fieldUpOn Clone()
		{
			Bill_fieldUpOn result = new Bill_fieldUpOn();
            // The store the constructor just built is replaced by whatever entityCus.Clone()
            // returns.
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
		public static string ConnectValuesWithChar(IList<Bill_fieldUpOn> list, string fieldName, char connectChar
				, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list gives null, not an empty string, and ValuesConnectUtil is not
			// called.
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
		public static string ConnectValuesWithChar(IList<Bill_fieldUpOn> list, string fieldName	, WrapCharType wrapCharType, bool trim)
		{
			// This overload only fixes the separator to a comma and then defers to the overload
			// above.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
		/// 转换DataTable到实体集中
		/// </summary>
		public static IList<Bill_fieldUpOn> TransDataTableToEntityList(DataTable dt)
		{
			// A table with no rows gives an empty list. A null dt throws as soon as dt.Rows is
			// read.
			IList<Bill_fieldUpOn> result = new List<Bill_fieldUpOn>();
			Bill_fieldUpOn retEntity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				retEntity = new Bill_fieldUpOn();

				foreach (DataColumn dc in dt.Columns)
				{
                    // Each cell is filed under its column's name as given. A column therefore
                    // surfaces through a property only if that name is the key the property's
                    // getter reads, such as "isvField".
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
