/*
 * An entity for a district filter whose four properties read and write named slots in one
 * EntityCustom instead of owning fields, converting through DataConvert on every get.
 * TransDataTableToEntityList builds instances from a DataTable by copying each column into that
 * store. Clone duplicates the store into a fresh instance. ConnectValuesWithChar hands the stores
 * of a list to ValuesConnectUtil, which joins one field's values into a delimited string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.DbEntity {
		
	/// <summary>
	/// 行政地区项
	/// </summary>
	public class Bill_districtScreening : BaseEntity {

		/// <summary>
		/// The backing store for every property; the constructor creates it, and Clone replaces it
		/// on the copy.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_districtScreening(){
			entityCus = new EntityCustom("Bill_districtScreening");
		}

		public override EntityCustom EntityCustom {
			get { return entityCus; }
		}
		#region Model

		//ID
		public int Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);} 
			set{ entityCus["id"] = value; }		
		} 

		//是否包含
		public bool IsContain
		{
			get{return DataConvert.ToBoolean(entityCus["isContain"]);} 
			set{ entityCus["isContain"] = value; }		
		} 

		//过滤地区的名字
		public string FilterName
		{
			get{return DataConvert.ToString(entityCus["filterName"]);} 
			set{ entityCus["filterName"] = value; }		
		} 

		//原始串
		public string FilterValue
		{
			get{return DataConvert.ToString(entityCus["filterValue"]);} 
			set{ entityCus["filterValue"] = value; }		
		} 
		#endregion Model
		#region Function
		public Bill_districtScreening Clone() {
			Bill_districtScreening old = new Bill_districtScreening();
			// Swap the store the constructor just made for the result of EntityCustom.Clone, so
			// the new entity carries this entity's values.
			old.entityCus = this.entityCus.Clone();
			return old;
		}

		/// <summary>
		/// 从实体列表里面，获取符合条件的值，转换为带有分隔符的字符串
		/// </summary>
		/// <param name="list">实体列表(为null或数量为0则返回null)</param>
		/// <param name="fieldName">实体的字段名(值为空或找不到则返回空字符串)</param>
		/// <param name="connectChar">值之间的分隔符</param>
		/// <param name="wrapCharType">值两边包围的字符类型</param>
		/// <param name="trim">是否去除空值和name为重复的数据</param>
		/// <returns>符合条件的值，转换为带有分隔符的字符串</returns>
		public static string ConnectValuesWithChar(IList<Bill_districtScreening> list,
			string fieldName, char connectChar,
			WrapCharType wrapCharType, bool trim) {

			// Null or empty input returns null, not an empty string, and ValuesConnectUtil is
			// never called.
			if (list == null || list.Count <= 0) {
				return null;
			}
			IList<EntityCustom> entityList = new List<EntityCustom>();
			// Collect each entity's store in list order, because ValuesConnectUtil works on
			// EntityCustom, not on this type.
			for (int i = 0; i < list.Count; i++) {
				entityList.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(entityList,
				fieldName, connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 从实体列表里面，获取符合条件的值，转换为带有分隔符的字符串
		/// </summary>
		/// <param name="list">实体列表(为null或数量为0则返回null)</param>
		/// <param name="fieldName">实体的字段名(值为空或找不到则返回空字符串)</param>
		/// <param name="wrapCharType">值两边包围的字符类型</param>
		/// <param name="trim">是否去除空值和name为重复的数据</param>
		/// <returns>符合条件的值，转换为带有分隔符的字符串</returns>
		public static string ConnectValuesWithChar(IList<Bill_districtScreening> list,
			string fieldName, WrapCharType wrapCharType, bool trim) {
			// A comma is the default separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}


		/// <summary>
		/// （泛型集合）将DataTable转换成实体集合
		/// </summary>
		/// <param name="dt">DataTable对象</param>
		/// <returns>实体集合</returns>
		public static IList<Bill_districtScreening> TransDataTableToEntityList(DataTable dt) {
			IList<Bill_districtScreening> list = new List<Bill_districtScreening>();
			Bill_districtScreening entity = null;
			// Build one entity per row; an empty table yields an empty list, and a null table
			// throws on dt.Rows.
			for (int i = 0; i < dt.Rows.Count; i++) {
				entity = new Bill_districtScreening();
				foreach (DataColumn col in dt.Columns) {
					entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
				}
				list.Add(entity);
			}
			return list;
		}
		#endregion Function
	}
}
