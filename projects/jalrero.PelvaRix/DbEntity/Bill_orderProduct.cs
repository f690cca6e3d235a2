/*
 * An entity for one product line of an order, stored as named slots in a single EntityCustom
 * instead of fields. Each property reads its slot through a DataConvert conversion on every get
 * and writes the raw value on set, so the C# type is settled on read, not on write. Rows arrive
 * through TransDataTableToEntityList, which copies every DataTable column into the store by column
 * name. Clone copies the store into a new instance. ConnectValuesWithChar passes the stores of a
 * list to ValuesConnectUtil to join one field's values with a separator.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.DbEntity {
		
	/// <summary>
	/// 货品实体对象
	/// </summary>
	public class Bill_orderProduct : BaseEntity {

		/// <summary>
		/// The single backing store behind all properties below. Each property sees only the slot
		/// under its own key string, so key spelling and case matter: Ordercode reads "ordercode"
		/// while Shopid reads "Shopid", and columns loaded by TransDataTableToEntityList land under
		/// their column names.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_orderProduct(){
			// Each new instance gets its own store, so separately constructed entities never share
			// values.
			entityCus = new EntityCustom("bill_orderProduct");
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

		//订单项id
		public int Bill_order_id
		{
			get{return DataConvert.ToInt(entityCus["bill_order_id"]);} 
			set{ entityCus["bill_order_id"] = value; }		
		} 

		//交易单号
		public string Ordercode
		{
			get{return DataConvert.ToString(entityCus["ordercode"]);} 
			set{ entityCus["ordercode"] = value; }		
		} 

		//多个订单子ID
		public string Ids
		{
			// Several ids are held as one string; nothing in this class splits them.
			get{return DataConvert.ToString(entityCus["ids"]);} 
			set{ entityCus["ids"] = value; }		
		} 

		//订单子ID
		public string ChildOrderCode
		{
			get{return DataConvert.ToString(entityCus["childordercode"]);} 
			set{ entityCus["childordercode"] = value; }		
		} 

		//货品名称
		public string Productname
		{
			get{return DataConvert.ToString(entityCus["productname"]);} 
			set{ entityCus["productname"] = value; }		
		} 

		//商家编码
		public string Productonlinekey
		{
			get{return DataConvert.ToString(entityCus["productonlinekey"]);} 
			set{ entityCus["productonlinekey"] = value; }		
		} 

		//规格
		public string Productsellproperty
		{
			get{return DataConvert.ToString(entityCus["productsellproperty"]);} 
			set{ entityCus["productsellproperty"] = value; }		
		} 

		//货品PIC
		public string Photo
		{
			get{return DataConvert.ToString(entityCus["photo"]);} 
			set{ entityCus["photo"] = value; }		
		} 

		//货品状态
		public int Productstate
		{
			get{return DataConvert.ToInt(entityCus["productstate"]);} 
			set{ entityCus["productstate"] = value; }		
		} 

		//货品价格
		public decimal Price
		{
			get{return DataConvert.ToDecimal(entityCus["price"]);} 
			set{ entityCus["price"] = value; }		
		} 

		//货品数量
		public int Nums
		{
			get{return DataConvert.ToInt(entityCus["nums"]);} 
			set{ entityCus["nums"] = value; }		
		} 

		//物流费
		public decimal Adjustfee
		{
			get{return DataConvert.ToDecimal(entityCus["adjustfee"]);} 
			set{ entityCus["adjustfee"] = value; }		
		} 

		//货品价格
		public decimal Totalprice
		{
			// Read from its own slot; nothing in this class derives it from Price, Nums or
			// Adjustfee.
			get{return DataConvert.ToDecimal(entityCus["totalprice"]);} 
			set{ entityCus["totalprice"] = value; }		
		} 

		//写入时间
		public DateTime Modifytime
		{
			get{return DataConvert.ToDateTime(entityCus["modifytime"]);} 
			set{ entityCus["modifytime"] = value; }		
		} 

		//短标题
		public string Shorttitle
		{
			get{return DataConvert.ToString(entityCus["shorttitle"]);} 
			set{ entityCus["shorttitle"] = value; }		
		} 

		//外部系统编码
		public string Outercode
		{
			get{return DataConvert.ToString(entityCus["outercode"]);} 
			set{ entityCus["outercode"] = value; }		
		} 

		//sku商家编码
		public string Skuonlinekey
		{
			get{return DataConvert.ToString(entityCus["skuonlinekey"]);} 
			set{ entityCus["skuonlinekey"] = value; }		
		} 

		//sku编码
		public string Skuoutercode
		{
			get{return DataConvert.ToString(entityCus["skuoutercode"]);} 
			set{ entityCus["skuoutercode"] = value; }		
		} 

		//货品ID
		public string Publish
		{
			get{return DataConvert.ToString(entityCus["publish"]);} 
			set{ entityCus["publish"] = value; }		
		} 

		//申请售后价格
		public decimal Pricing
		{
			get{return DataConvert.ToDecimal(entityCus["pricing"]);} 
			set{ entityCus["pricing"] = value; }		
		} 

		//售后状态
		public int Refundstate
		{
			get{return DataConvert.ToInt(entityCus["refundstate"]);} 
			set{ entityCus["refundstate"] = value; }		
		} 

		//售后时间
		public DateTime Refundtime
		{
			// A non-nullable DateTime, so callers get whatever DataConvert.ToDateTime returns for
			// an unset slot, with no null to signal absence.
			get{return DataConvert.ToDateTime(entityCus["refundtime"]);} 
			set{ entityCus["refundtime"] = value; }		
		} 

		//售后描述
		public string Refundremark
		{
			get{return DataConvert.ToString(entityCus["refundremark"]);} 
			set{ entityCus["refundremark"] = value; }		
		} 

		//子订单主键
		public string itemids
		{
			get{return DataConvert.ToString(entityCus["itemids"]);} 
			set{ entityCus["itemids"] = value; }		
		} 

		//包裹号
		public string pack_id
		{
			get{return DataConvert.ToString(entityCus["pack_id"]);} 
			set{ entityCus["pack_id"] = value; }		
		} 

		//物流单号
		public string logistics_code
		{
			get{return DataConvert.ToString(entityCus["logistics_code"]);} 
			set{ entityCus["logistics_code"] = value; }		
		} 

		//物流公司名称
		public string logistics_company
		{
			get{return DataConvert.ToString(entityCus["logistics_company"]);} 
			set{ entityCus["logistics_company"] = value; }		
		} 

		//物流公司编码
		public string logistics_companyId
		{
			// Kept as a string here, unlike the int LogisticsCompanyId of BatchSendItemViewEntity,
			// so moving a value between the two needs a parse.
			get{return DataConvert.ToString(entityCus["logistics_companyId"]);} 
			set{ entityCus["logistics_companyId"] = value; }		
		} 

		//发货时间
		public DateTime logistics_time
		{
			get{return DataConvert.ToDateTime(entityCus["logistics_time"]);} 
			set{ entityCus["logistics_time"] = value; }		
		} 

		//Shopid
		public int Shopid
		{
			// The slot key is "Shopid" with a capital S, while Sys_ShopDefault uses "shopid".
			get{return DataConvert.ToInt(entityCus["Shopid"]);} 
			set{ entityCus["Shopid"] = value; }		
		} 
		#endregion Model
		#region Function
		public Bill_orderProduct Clone() {
			Bill_orderProduct old = new Bill_orderProduct();
			// Replace the fresh store with a copy from EntityCustom.Clone, so the returned entity
			// starts with this entity's values.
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
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list,
			string fieldName, char connectChar,
			WrapCharType wrapCharType, bool trim) {

			// Null or empty input returns null, not an empty string, before ValuesConnectUtil is
			// reached.
			if (list == null || list.Count <= 0) {
				return null;
			}
			IList<EntityCustom> entityList = new List<EntityCustom>();
			// Gather the stores in list order; ValuesConnectUtil takes EntityCustom items, not
			// entities.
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
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list,
			string fieldName, WrapCharType wrapCharType, bool trim) {
			// A comma is the default separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}


		/// <summary>
		/// （泛型集合）将DataTable转换成实体集合
		/// </summary>
		/// <param name="dt">DataTable对象</param>
		/// <returns>实体集合</returns>
		public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt) {
			IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
			Bill_orderProduct entity = null;
			// Build one entity per row; a table with no rows gives an empty list, not null, and a
			// null table throws on dt.Rows.
			for (int i = 0; i < dt.Rows.Count; i++) {
				entity = new Bill_orderProduct();
				foreach (DataColumn col in dt.Columns) {
					// Every column is passed on, including columns no property reads. Values go to
					// SetValue as the DataRow gives them, for example DBNull.Value for a database
					// null, and conversion waits until a property getter runs.
					entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
				}
				list.Add(entity);
			}
			return list;
		}
		#endregion Function
	}
}
