/*
 * Wraps one row in an EntityCustom created for the table name Bill_skuShortName and exposes its
 * columns as typed properties. Id and ShopId are ints, ModifyTime is a DateTime, and every other
 * column is a string read through DataConvert.ToString. Setters store the given values unchanged.
 * The static helpers clone an instance, join one field's values across a list via
 * ValuesConnectUtil, and turn the rows of a DataTable into a list of instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
	public class Bill_skuShortNames : BaseEntity
	{
		private EntityCustom entityCus;
        public Bill_skuShortNames()
		{
			// The table name passed is Bill_skuShortName: singular and capitalised, unlike the
			// class name. Lookups by class name would not match it.
			this.entityCus = new EntityCustom("Bill_skuShortName");
		}
		public override EntityCustom EntityCustom
		{
			get
			{
				return this.entityCus;
			}
		}
	
		/// <summary>
		/// ID
		/// </summary>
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
		/// 店铺ID
		/// </summary>
		public int ShopId
		{
			get
			{
				// Read as an int through DataConvert.ToInt. The setter stores the int under the
				// same "shopId" key.
				return  DataConvert.ToInt(this.entityCus["shopId"]);
			}
			set
			{
				this.entityCus["shopId"] = value;
			}
		}
		/// <summary>
		/// 商家编码
		/// </summary>
		public string Code
		{
			get
			{
				// Code, SkuId and OnlineKey are all plain strings, even where they hold numeric
				// IDs. Comparisons are textual unless callers convert.
				return  DataConvert.ToString(this.entityCus["code"]);
			}
			set
			{
				this.entityCus["code"] = value;
			}
		}
		/// <summary>
		/// Sku编码
		/// </summary>
		public string SkuId
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["skuId"]);
			}
			set
			{
				this.entityCus["skuId"] = value;
			}
		}
		/// <summary>
		/// 商品ID
		/// </summary>
		public string OnlineKey
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["onlineKey"]);
			}
			set
			{
				this.entityCus["onlineKey"] = value;
			}
		}
		/// <summary>
		/// 商品名称
		/// </summary>
		public string Itemname
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["itemname"]);
			}
			set
			{
				this.entityCus["itemname"] = value;
			}
		}
		/// <summary>
		/// SKU规格描述
		/// </summary>
		public string ItemSpecName
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["itemSpecName"]);
			}
			set
			{
				this.entityCus["itemSpecName"] = value;
			}
		}
		/// <summary>
		/// 商品简称
		/// </summary>
		public string ItemShortName
		{
			get
			{
				// The value this record exists to store. It is read and written like any other
				// string column, with no length or empty check here.
				return  DataConvert.ToString(this.entityCus["itemShortName"]);
			}
			set
			{
				this.entityCus["itemShortName"] = value;
			}
		}
		/// <summary>
		/// SKU规格重量
		/// </summary>
		public string Weight
		{
			get
			{
				// Weight is text, not a number. Callers must parse it before doing arithmetic.
				return  DataConvert.ToString(this.entityCus["weight"]);
			}
			set
			{
				this.entityCus["weight"] = value;
			}
		}
		/// <summary>
		/// 所在库位
		/// </summary>
		public string Location
		{
			get
			{
				// Free text. This class does not check its format.
				return  DataConvert.ToString(this.entityCus["location"]);
			}
			set
			{
				this.entityCus["location"] = value;
			}
		}
		/// <summary>
		/// 变更时间
		/// </summary>
		public DateTime ModifyTime
		{
			get
			{
				// Converted with DataConvert.ToDateTime on every read. The setter stores the
				// DateTime as given.
				return  DataConvert.ToDateTime(this.entityCus["modifyTime"]);
			}
			set
			{
				this.entityCus["modifyTime"] = value;
			}
		}
		
        /// <summary>
        /// Creates an instance, then swaps in a clone of this store so the copy holds the same
        /// values.
        /// </summary>
        public Bill_skuShortNames Clone()
        {
            Bill_skuShortNames obj = new Bill_skuShortNames();
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }
        /// <summary>
        /// A null or empty list gives null. Otherwise the stores, in list order, are joined by
        /// ValuesConnectUtil on fieldName using connectChar, wrapCharType and trim.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_skuShortNames> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        public static string ConnectValuesWithChar(IList<Bill_skuShortNames> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload, with ',' as the separator.
            return Bill_skuShortNames.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将datatable数据转换成实体类对象的list集合
        /// </summary>
        /// <param name="dt">要转换的datatable</param>
        /// <returns>实体类对象list集合</returns>
        public static IList<Bill_skuShortNames> TransDataTableToEntityList(DataTable dt)
        {
            // Returns an empty list for a table with no rows. A null dt fails when Rows is read.
            IList<Bill_skuShortNames> resultList = new List<Bill_skuShortNames>();
            Bill_skuShortNames obj = null;
            for(int i=0;i<dt.Rows.Count;i++)
            {
                // One new instance per row, so entries never share a store.
                obj = new Bill_skuShortNames();
                foreach (DataColumn column in dt.Columns)
                {
                    // Copies each cell under its column name. A database null arrives as
                    // DBNull.Value.
                    obj.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                resultList.Add(obj);
            }
            return resultList;
        }

    }
    
}
