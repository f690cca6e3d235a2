/*
 * Maps one order-product row onto typed properties backed by a single EntityCustom store, so reads
 * and writes of fields such as Price, Nums and Refundstate all land in the same keyed values.
 * Getters pass the stored object through DataConvert to the property's type, and setters store the
 * value directly. Rows come in through TransDataTableToEntityList, a copy comes from Clone, and
 * ConnectValuesWithChar joins one field across a list via ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace jalrero.SelveFenOrderPrint.DbEntity
{
	/// <summary>
	///实体类Bill_orderProduct 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>	
	public class Bill_orderProduct:BaseEntity
	{
		/// <summary>
		/// This is the only holder of this product line's values; every property below reads and
		/// writes here by key.
		/// </summary>
		private EntityCustom entityCus;
	
		public Bill_orderProduct()
		{
			// Made in the constructor so every property access works on a non-null store from the
			// start; Clone later swaps this store for a copied one.
			this.entityCus=new EntityCustom("bill_orderProduct");
		}
		
		#region 类对象自定义方法/属性

		/// <summary>
		/// 实体类内部属性
		/// </summary>
		public override EntityCustom EntityCustom 
		{ 
			// Returns the live store rather than a copy; TransDataTableToEntityList fills new
			// entities through it with SetValue.
			get {return entityCus;} 
		}
	
		#endregion

        /// <summary>
        /// id
        /// </summary>
        public Int32 Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
		/// <summary>
		/// ids
		/// </summary>
		public string Ids
		{
            // Ids is a separate string field under the key "ids", distinct from the Int32 Id
            // above; the two are stored and converted independently.
            get { return DataConvert.ToString(entityCus["ids"]); }
            set { entityCus["ids"] = value; }
		}
		/// <summary>
		/// bill_order_id
		/// </summary>
		public Int32 Bill_order_id
		{
            get { return DataConvert.ToInt(entityCus["bill_order_id"]); }
            set { entityCus["bill_order_id"] = value; }
		}
		/// <summary>
		/// ordercode
		/// </summary>
		public string Ordercode
		{
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { entityCus["ordercode"] = value; }
		}
		/// <summary>
		/// childOrderCode
		/// </summary>
		public string ChildOrderCode
		{
            // The property name is ChildOrderCode, but the key is all lowercase, "childordercode",
            // following the same pattern as the other keys.
            get { return DataConvert.ToString(entityCus["childordercode"]); }
            set { entityCus["childordercode"] = value; }
		}
		/// <summary>
		/// productName
		/// </summary>
		public string Productname
		{
            get { return DataConvert.ToString(entityCus["productname"]); }
            set { entityCus["productname"] = value; }
		}
		/// <summary>
		/// productOnlineKey
		/// </summary>
		public string Productonlinekey
		{
            get { return DataConvert.ToString(entityCus["productonlinekey"]); }
            set { entityCus["productonlinekey"] = value; }
		}
		/// <summary>
		/// productSellProperty
		/// </summary>
		public string Productsellproperty
		{
            get { return DataConvert.ToString(entityCus["productsellproperty"]); }
            set { entityCus["productsellproperty"] = value; }
		}
		/// <summary>
		/// photo
		/// </summary>
		public string Photo
		{
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
		}
		/// <summary>
		/// productState
		/// </summary>
		public Int32 Productstate
		{
            get { return DataConvert.ToInt(entityCus["productstate"]); }
            set { entityCus["productstate"] = value; }
		}
		/// <summary>
		/// price
		/// </summary>
		public decimal Price
		{
            // The money fields here (Price, Adjustfee, Totalprice and Pricing) are read through
            // DataConvert.ToDecimal. Nothing in this class derives Totalprice from Price, Nums or
            // Adjustfee, so each holds only what was stored.
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
		}
		/// <summary>
		/// nums
		/// </summary>
		public Int32 Nums
		{
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
		}
		/// <summary>
		/// adjustFee
		/// </summary>
		public decimal Adjustfee
		{
            get { return DataConvert.ToDecimal(entityCus["adjustfee"]); }
            set { entityCus["adjustfee"] = value; }
		}
		/// <summary>
		/// totalPrice
		/// </summary>
		public decimal Totalprice
		{
            get { return DataConvert.ToDecimal(entityCus["totalprice"]); }
            set { entityCus["totalprice"] = value; }
		}
		/// <summary>
		/// modifyTime
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
		}
		/// <summary>
		/// shortTitle
		/// </summary>
		public string Shorttitle
		{
            get { return DataConvert.ToString(entityCus["shorttitle"]); }
            set { entityCus["shorttitle"] = value; }
		}
		/// <summary>
		/// outerCode
		/// </summary>
		public string Outercode
		{
            get { return DataConvert.ToString(entityCus["outercode"]); }
            set { entityCus["outercode"] = value; }
		}
		/// <summary>
		/// skuOnlineKey
		/// </summary>
		public string Skuonlinekey
		{
            get { return DataConvert.ToString(entityCus["skuonlinekey"]); }
            set { entityCus["skuonlinekey"] = value; }
		}
		/// <summary>
		/// skuOuterCode
		/// </summary>
		public string Skuoutercode
		{
            get { return DataConvert.ToString(entityCus["skuoutercode"]); }
            set { entityCus["skuoutercode"] = value; }
		}
		/// <summary>
		/// publish
		/// </summary>
		public string Publish
		{
            get { return DataConvert.ToString(entityCus["publish"]); }
            set { entityCus["publish"] = value; }
		}
		/// <summary>
		/// pricing
		/// </summary>
		public decimal Pricing
		{
            get { return DataConvert.ToDecimal(entityCus["pricing"]); }
            set { entityCus["pricing"] = value; }
		}
		/// <summary>
		/// refundState
		/// </summary>
		public Int32 Refundstate
		{
            get { return DataConvert.ToInt(entityCus["refundstate"]); }
            set { entityCus["refundstate"] = value; }
		}
		/// <summary>
		/// refundTime
		/// </summary>
		public DateTime Refundtime
		{
            get { return DataConvert.ToDateTime(entityCus["refundtime"]); }
            set { entityCus["refundtime"] = value; }
		}
		/// <summary>
		/// refundRemark
		/// </summary>
		public string Refundremark
		{
            get { return DataConvert.ToString(entityCus["refundremark"]); }
            set { entityCus["refundremark"] = value; }
		}
		/// <summary>
		/// FxFeeRate
		/// </summary>
		public decimal FxFeeRate
		{
            // FxFeeRate keeps its mixed-case property name but uses the lowercase key "fxfeerate".
            get { return DataConvert.ToDecimal(entityCus["fxfeerate"]); }
            set { entityCus["fxfeerate"] = value; }
		}

        #region 类对象方法

        // 克隆赋值
		public Bill_orderProduct Clone()
        {
			Bill_orderProduct entity = new Bill_orderProduct();
			// The fresh store made by the constructor call above is discarded here and replaced by
			// the clone of this instance's store.
			entity.entityCus = this.entityCus.Clone();
            return entity;
		}

        // 将对象集合按某个属性拼接成字符串,用指定字符分割
        public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list short-circuits to null before ValuesConnectUtil is called.
            if (list == null || list.Count <= 0) return null;
            IList<EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the stores reach ValuesConnectUtil, so fieldName is applied to the keyed
                // values rather than to the typed properties.
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }
        // 将对象集合按某个属性拼接成字符串,逗号分割
        public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Defaults the separator to a comma.
            return ConnectValuesWithChar(list, fieldName, ',',wrapCharType,trim);
        }

        /// <summary>
        /// Turns each DataRow into a new Bill_orderProduct, copying all columns whether or not a
        /// property uses them. Zero rows gives an empty list, never null.
        /// </summary>
        public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
        { 
            IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
            Bill_orderProduct entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new instance per row keeps rows from sharing a store. Reusing one entity here
                // would make every list element the same object.
                entity = new Bill_orderProduct();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }

		#endregion
		
	}
}
