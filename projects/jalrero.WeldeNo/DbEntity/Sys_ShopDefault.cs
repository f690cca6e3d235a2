/*
 * Holds one shop's default settings in an EntityCustom store named "sys_ShopDefault". Typed
 * properties read through DataConvert and write raw values under fixed keys. Clone returns a new
 * entity carrying a clone of the store. TransDataTableToEntityList creates one entity per
 * DataTable row, and the ConnectValuesWithChar overloads pass the stores of a list to
 * ValuesConnectUtil to join a single field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.DbEntity
{
#region >>>Sys_ShopDefault entity class -- 店铺默认配置信息<<<
	/// <summary>
	/// Sys_ShopDefault entity class. [店铺默认配置信息]
	/// </summary>
	[Serializable]
	public class Sys_ShopDefault : BaseEntity
	{
		#region >> Constructor
		/// <summary>
		/// Every property reads and writes only this store.
		/// </summary>
		private EntityCustom entityCus;

		public Sys_ShopDefault()
		{
			entityCus = new EntityCustom("sys_ShopDefault");
		}

		#endregion

        #region >> CustomObject

        /// <summary>
        /// The helpers below reach each entity's store through this property.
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
		/// The attribute makes the debugger skip this accessor by default, like every property in
		/// the class.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
            set{ entityCus["id"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int Shopid
		{
			get{ return DataConvert.ToInt(entityCus["shopid"]); }
            set{ entityCus["shopid"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Shopname
		{
			get{ return DataConvert.ToString(entityCus["shopname"]); }
            set{ entityCus["shopname"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int deliveryAddressId
		{
			// Unlike its neighbours, both the property and its key start lower case with inner
			// capitals ("deliveryAddressId"). A loaded column must use exactly that spelling.
			get{ return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
            set{ entityCus["deliveryAddressId"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Peopleinfo
		{
			// People details are held as one string; this class does no splitting.
			get{ return DataConvert.ToString(entityCus["peopleinfo"]); }
            set{ entityCus["peopleinfo"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Remark
		{
			get{ return DataConvert.ToString(entityCus["remark"]); }
            set{ entityCus["remark"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public DateTime Modifytime
		{
			// Converted with DataConvert.ToDateTime on every read; nothing here sets it
			// automatically when other fields change.
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set{ entityCus["modifytime"] = value; }
		}

		#endregion 
	
		/// <summary>
		/// 克隆自身类
		/// </summary>
		public Sys_ShopDefault Clone()
		{
			Sys_ShopDefault result = new Sys_ShopDefault();
            // The empty store from the constructor is replaced with the clone of this entity's
            // store.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar
				, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null early.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName	, WrapCharType wrapCharType, bool trim)
		{
			// This overload fixes the separator as a comma.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
		/// 转换DataTable到实体集中
		/// </summary>
		public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
		{
			IList<Sys_ShopDefault> result = new List<Sys_ShopDefault>();
			Sys_ShopDefault retEntity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				retEntity = new Sys_ShopDefault();

				foreach (DataColumn dc in dt.Columns)
				{
                    // Each cell is filed under its column's name. A "shopid" column, for instance,
                    // feeds Shopid because that getter reads the same key.
                    retEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				result.Add(retEntity);
			}
			// A table without rows gives an empty list rather than null.
			return result;
		}
		
		#endregion 
	}
#endregion

}
