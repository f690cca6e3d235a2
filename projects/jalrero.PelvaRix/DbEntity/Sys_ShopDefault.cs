/*
 * Default information for one shop, held as named slots in one EntityCustom store. The properties
 * read their slot through DataConvert on each get and write the raw value on set.
 * TransDataTableToEntityList fills instances from DataTable columns by name, Clone copies the
 * store into a new instance, and ConnectValuesWithChar joins one field across a list through
 * ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.DbEntity {
		
	/// <summary>
	/// 默认的店铺信息
	/// </summary>
	public class Sys_ShopDefault : BaseEntity {

		/// <summary>
		/// The backing store for every property; the constructor creates it, and Clone replaces it
		/// on the copy.
		/// </summary>
		private EntityCustom entityCus;

		public Sys_ShopDefault(){
			entityCus = new EntityCustom("sys_ShopDefault");
		}

		public override EntityCustom EntityCustom {
			get { return entityCus; }
		}
		#region Model

		//自动产生
		public int Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);} 
			set{ entityCus["id"] = value; }		
		} 

		public int Shopid
		{
			get{return DataConvert.ToInt(entityCus["shopid"]);} 
			set{ entityCus["shopid"] = value; }		
		} 

		public string Shopname
		{
			get{return DataConvert.ToString(entityCus["shopname"]);} 
			set{ entityCus["shopname"] = value; }		
		} 

		/// <summary>
		/// Stored as an int id only; the class never loads the address it points to.
		/// </summary>
		public int deliveryAddressId
		{
			get{return DataConvert.ToInt(entityCus["deliveryAddressId"]);} 
			set{ entityCus["deliveryAddressId"] = value; }		
		} 

		public string Peopleinfo
		{
			// A single string slot; any structure inside it is not parsed here.
			get{return DataConvert.ToString(entityCus["peopleinfo"]);} 
			set{ entityCus["peopleinfo"] = value; }		
		} 

		//备注
		public string Remark
		{
			get{return DataConvert.ToString(entityCus["remark"]);} 
			set{ entityCus["remark"] = value; }		
		} 

		//修改时间
		public DateTime Modifytime
		{
			get{return DataConvert.ToDateTime(entityCus["modifytime"]);} 
			set{ entityCus["modifytime"] = value; }		
		} 
		#endregion Model
		#region Function
		public Sys_ShopDefault Clone() {
			Sys_ShopDefault old = new Sys_ShopDefault();
			// Give the copy the result of EntityCustom.Clone, so it starts with this entity's
			// values.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list,
			string fieldName, char connectChar,
			WrapCharType wrapCharType, bool trim) {

			// Null or empty input returns null, not an empty string, before ValuesConnectUtil
			// runs.
			if (list == null || list.Count <= 0) {
				return null;
			}
			IList<EntityCustom> entityList = new List<EntityCustom>();
			// Gather the stores in list order for ValuesConnectUtil.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list,
			string fieldName, WrapCharType wrapCharType, bool trim) {
			// A comma is the default separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}


		/// <summary>
		/// （泛型集合）将DataTable转换成实体集合
		/// </summary>
		/// <param name="dt">DataTable对象</param>
		/// <returns>实体集合</returns>
		public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt) {
			IList<Sys_ShopDefault> list = new List<Sys_ShopDefault>();
			Sys_ShopDefault entity = null;
			// Build one entity per row, copying every column by name; no rows gives an empty list,
			// and a null table throws.
			for (int i = 0; i < dt.Rows.Count; i++) {
				entity = new Sys_ShopDefault();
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
