/*
 * An entity for print settings: which printer serves each logistics method, the default logistics
 * and invoice templates, the invoice printer, and two on/off switches. Each property is a view
 * over a named slot in one EntityCustom store and converts through DataConvert on every get.
 * TransDataTableToEntityList fills the store from DataTable columns, Clone copies it into a new
 * instance, and ConnectValuesWithChar joins one field across a list via ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.DbEntity {
		
	/// <summary>
	/// 淘宝打印参数设置实体对象
	/// </summary>
	public class Bill_printSet : BaseEntity {

		/// <summary>
		/// The one store behind every property; the constructor creates it, and Clone replaces it
		/// on the copy.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_printSet(){
			entityCus = new EntityCustom("bill_printSet");
		}

		public override EntityCustom EntityCustom {
			get { return entityCus; }
		}
		#region Model

		//自动编号
		public int Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);} 
			set{ entityCus["id"] = value; }		
		} 

		//使用多项打印
		public bool Usemultiprinter
		{
			get{return DataConvert.ToBoolean(entityCus["usemultiprinter"]);} 
			set{ entityCus["usemultiprinter"] = value; }		
		} 

		//修改时间
		public DateTime Modifytime
		{
			get{return DataConvert.ToDateTime(entityCus["modifytime"]);} 
			set{ entityCus["modifytime"] = value; }		
		} 

		//物流方式对应的打印机
		public string Logisticsprinters
		{
			// All logistics-to-printer assignments sit in one string slot; this class never parses
			// it.
			get{return DataConvert.ToString(entityCus["logisticsprinters"]);} 
			set{ entityCus["logisticsprinters"] = value; }		
		} 

		//默认物流方式模板
		public int Defaultlogisticsid
		{
			// Template ids are plain ints; nothing here checks that they refer to an existing
			// template.
			get{return DataConvert.ToInt(entityCus["defaultlogisticsid"]);} 
			set{ entityCus["defaultlogisticsid"] = value; }		
		} 

		//默认发票打印模板
		public int Defaultinvoicetmpid
		{
			get{return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]);} 
			set{ entityCus["defaultinvoicetmpid"] = value; }		
		} 

		//发票打印机
		public string Invoicetmpprinter
		{
			get{return DataConvert.ToString(entityCus["invoicetmpprinter"]);} 
			set{ entityCus["invoicetmpprinter"] = value; }		
		} 

		//固定模板打印物流
		public bool Fixlogisticsprintertotmp
		{
			get{return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]);} 
			set{ entityCus["fixlogisticsprintertotmp"] = value; }		
		} 
		#endregion Model
		#region Function
		public Bill_printSet Clone() {
			Bill_printSet old = new Bill_printSet();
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
		public static string ConnectValuesWithChar(IList<Bill_printSet> list,
			string fieldName, char connectChar,
			WrapCharType wrapCharType, bool trim) {

			// Null or empty input returns null before any joining happens.
			if (list == null || list.Count <= 0) {
				return null;
			}
			IList<EntityCustom> entityList = new List<EntityCustom>();
			// Gather each entity's store in list order for ValuesConnectUtil.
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
		public static string ConnectValuesWithChar(IList<Bill_printSet> list,
			string fieldName, WrapCharType wrapCharType, bool trim) {
			// A comma is the default separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}


		/// <summary>
		/// （泛型集合）将DataTable转换成实体集合
		/// </summary>
		/// <param name="dt">DataTable对象</param>
		/// <returns>实体集合</returns>
		public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt) {
			IList<Bill_printSet> list = new List<Bill_printSet>();
			Bill_printSet entity = null;
			// Build one entity per row, copying every column by name; no rows gives an empty list,
			// and a null table throws.
			for (int i = 0; i < dt.Rows.Count; i++) {
				entity = new Bill_printSet();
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
