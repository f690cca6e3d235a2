/*
 * Wraps one delivery-address row in a keyed value store so that typed properties can read and
 * write it. Every property goes through the single EntityCustom held in entityCus. Getters convert
 * the stored object with DataConvert, and setters store the value as given.
 * TransDataTableToEntityList fills a store column by column from a DataTable. Clone copies an
 * instance through its store, and ConnectValuesWithChar hands the stores of a list to
 * ValuesConnectUtil to join one field's values into a string.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace jalrero.SelveFenOrderPrint.DbEntity
{
	/// <summary>
	///实体类Bill_deliveryAddress 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>	
	public class Bill_deliveryAddress:BaseEntity
	{
		/// <summary>
		/// Holds every field value of this instance under a string key. The properties below keep
		/// no fields of their own, so this store is the only state.
		/// </summary>
		private EntityCustom entityCus;
	
		public Bill_deliveryAddress()
		{
			// The store is created with the name "bill_deliveryAddress" before any property is
			// touched, so a property read right after construction never goes through a null
			// field.
			this.entityCus=new EntityCustom("bill_deliveryAddress");
		}
		
		#region 类对象自定义方法/属性

		/// <summary>
		/// 实体类内部属性
		/// </summary>
		public override EntityCustom EntityCustom 
		{ 
			// Returns the store itself rather than a copy; TransDataTableToEntityList fills new
			// entities through it with SetValue.
			get {return entityCus;} 
		}
	
		#endregion
        /// <summary>
        /// id
        /// </summary>
        public Int32 Id
        {
            // Keys are lowercase even where the property name is not; for example, Streetaddress
            // uses "streetaddress". Each getter and setter pair must use the same key string so
            // both address one slot.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
		/// <summary>
		/// shopId
		/// </summary>
		public Int32 Shopid
		{
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
		}
		/// <summary>
		/// contact
		/// </summary>
		public string Contact
		{
            get { return DataConvert.ToString(entityCus["contact"]); }
            set { entityCus["contact"] = value; }
		}
		/// <summary>
		/// province
		/// </summary>
		public string Province
		{
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
		}
		/// <summary>
		/// city
		/// </summary>
		public string City
		{
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
		}
		/// <summary>
		/// district
		/// </summary>
		public string District
		{
            get { return DataConvert.ToString(entityCus["district"]); }
            set { entityCus["district"] = value; }
		}
		/// <summary>
		/// streetAddress
		/// </summary>
		public string Streetaddress
		{
            get { return DataConvert.ToString(entityCus["streetaddress"]); }
            set { entityCus["streetaddress"] = value; }
		}
		/// <summary>
		///  zip
		/// </summary>
		public string Zip
		{
            get { return DataConvert.ToString(entityCus["zip"]); }
            set { entityCus["zip"] = value; }
		}
		/// <summary>
		/// telephone
		/// </summary>
		public string Telephone
		{
            get { return DataConvert.ToString(entityCus["telephone"]); }
            set { entityCus["telephone"] = value; }
		}
		/// <summary>
		/// mobile
		/// </summary>
		public string Mobile
		{
            get { return DataConvert.ToString(entityCus["mobile"]); }
            set { entityCus["mobile"] = value; }
		}
		/// <summary>
		/// companyName
		/// </summary>
		public string Companyname
		{
            get { return DataConvert.ToString(entityCus["companyname"]); }
            set { entityCus["companyname"] = value; }
		}
		/// <summary>
		///  isDefault
		/// </summary>
		public bool Isdefault
		{
            // Whatever bool or raw column value was put here is turned into a bool by
            // DataConvert.ToBoolean on every read.
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
		}
		/// <summary>
		///remark
		/// </summary>
		public string Remark
		{
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
		}
		/// <summary>
		/// addressOnlinekey
		/// </summary>
		public string Addressonlinekey
		{
            get { return DataConvert.ToString(entityCus["addressonlinekey"]); }
            set { entityCus["addressonlinekey"] = value; }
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
		/// deliveryName
		/// </summary>
		public string Deliveryname
		{
            get { return DataConvert.ToString(entityCus["deliveryname"]); }
            set { entityCus["deliveryname"] = value; }
		}
		/// <summary>
		/// custom1
		/// </summary>
		public string Custom1
		{
            get { return DataConvert.ToString(entityCus["custom1"]); }
            set { entityCus["custom1"] = value; }
		}
		/// <summary>
		/// custom2
		/// </summary>
		public string Custom2
		{
            get { return DataConvert.ToString(entityCus["custom2"]); }
            set { entityCus["custom2"] = value; }
		}
		/// <summary>
		/// custom3
		/// </summary>
		public string Custom3
		{
            get { return DataConvert.ToString(entityCus["custom3"]); }
            set { entityCus["custom3"] = value; }
		}


        #region 类对象方法

        // 克隆赋值
		public Bill_deliveryAddress Clone()
        {
			// entityCus is private, but C# lets this method set it on another instance of the same
			// class. The store made by the new object's constructor is replaced by the result of
			// this.entityCus.Clone().
			Bill_deliveryAddress entity = new Bill_deliveryAddress();
			entity.entityCus = this.entityCus.Clone();
            return entity;
		}

        // 将对象集合按某个属性拼接成字符串,用指定字符分割
        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, so callers must check for
            // null before using the result.
            if (list == null || list.Count <= 0) return null;
            IList<EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }
        // 将对象集合按某个属性拼接成字符串,逗号分割
        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Passes ',' as the separator and keeps every other argument unchanged, so it also
            // returns null for a null or empty list.
            return ConnectValuesWithChar(list, fieldName, ',',wrapCharType,trim);
        }


        /// <summary>
        /// Builds one new entity per DataTable row. An empty table yields an empty list, and a null
        /// dt throws when dt.Rows is read.
        /// </summary>
        public static IList<Bill_deliveryAddress> TransDataTableToEntityList(DataTable dt)
        { 
            IList<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            Bill_deliveryAddress entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_deliveryAddress();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its ColumnName, including columns that no property
                    // reads. A null cell arrives as DBNull.Value, and converting it is left to
                    // DataConvert on read.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }


		#endregion
		
	}
}
