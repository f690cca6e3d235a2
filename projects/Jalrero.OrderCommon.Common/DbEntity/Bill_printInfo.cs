/*
 * Wraps one row of the bill_printInfo table in an EntityCustom keyed by column name and exposes
 * each column as a typed property. Getters read the stored value by its key and convert it through
 * DataConvert to the property's type. Setters store the given value under the same key without
 * converting it. The static helpers work on lists. TransDataTableToEntityList builds one instance
 * per DataTable row by copying every column into that instance's store. ConnectValuesWithChar
 * collects each instance's store and hands the joining of one field's values to ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
	public class Bill_printInfo : BaseEntity
	{
		/// <summary>
		/// Holds every column value of this row. All properties read and write through it, and
		/// Clone swaps it for a copy.
		/// </summary>
		private EntityCustom entityCus;
		public Bill_printInfo()
		{
			// The string passed here is the table name this store is tied to. Each new instance
			// gets its own separate store, so two entities never share column values unless Clone
			// or a caller links them.
			this.entityCus = new EntityCustom("bill_printInfo");
		}
		/// <summary>
		/// Exposes the raw store so base-class code and the static list helpers below can reach
		/// column values without going through the typed properties.
		/// </summary>
		public override EntityCustom EntityCustom
		{
			get
			{
				return this.entityCus;
			}
		}
	
		public int Id
		{
			get
			{
				// The getter and setter share the key "id". Renaming a column means changing both
				// strings together, or reads will miss what writes stored.
				return  DataConvert.ToInt(this.entityCus["id"]);
			}
			set
			{
				this.entityCus["id"] = value;
			}
		}
		public int ShopId
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["shopId"]);
			}
			set
			{
				this.entityCus["shopId"] = value;
			}
		}
		public int MallId
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["mallId"]);
			}
			set
			{
				this.entityCus["mallId"] = value;
			}
		}
		public string BatchNumber
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["batchNumber"]);
			}
			set
			{
				this.entityCus["batchNumber"] = value;
			}
		}
		public string SerialNumber
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["serialNumber"]);
			}
			set
			{
				this.entityCus["serialNumber"] = value;
			}
		}
		public string OrderCode
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["orderCode"]);
			}
			set
			{
				this.entityCus["orderCode"] = value;
			}
		}
		public string LogisticsNo
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["logisticsNo"]);
			}
			set
			{
				this.entityCus["logisticsNo"] = value;
			}
		}
		public string ReceiverName
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["receiverName"]);
			}
			set
			{
				this.entityCus["receiverName"] = value;
			}
		}
		public string ReceiverPhone
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["receiverPhone"]);
			}
			set
			{
				this.entityCus["receiverPhone"] = value;
			}
		}
		public string ReceiverDistrict
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["receiverDistrict"]);
			}
			set
			{
				this.entityCus["receiverDistrict"] = value;
			}
		}
		public string ReceiverStreetAddress
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["receiverStreetAddress"]);
			}
			set
			{
				this.entityCus["receiverStreetAddress"] = value;
			}
		}
		public string ProductName
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["productName"]);
			}
			set
			{
				this.entityCus["productName"] = value;
			}
		}
		public string ProductSellPropertys
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["productSellPropertys"]);
			}
			set
			{
				this.entityCus["productSellPropertys"] = value;
			}
		}
		public string EncryptReceiverName
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["encryptReceiverName"]);
			}
			set
			{
				this.entityCus["encryptReceiverName"] = value;
			}
		}
		public string EncryptReceiverPhone
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["encryptReceiverPhone"]);
			}
			set
			{
				this.entityCus["encryptReceiverPhone"] = value;
			}
		}
		public string EncryptReceiverAddress
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["encryptReceiverAddress"]);
			}
			set
			{
				this.entityCus["encryptReceiverAddress"] = value;
			}
		}
		public int LogisticsCompanyId
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["logisticsCompanyId"]);
			}
			set
			{
				this.entityCus["logisticsCompanyId"] = value;
			}
		}
		public string LogisticsCompany
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["logisticsCompany"]);
			}
			set
			{
				this.entityCus["logisticsCompany"] = value;
			}
		}
		public string PrintTool
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["printTool"]);
			}
			set
			{
				this.entityCus["printTool"] = value;
			}
		}
		public string Source
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["source"]);
			}
			set
			{
				this.entityCus["source"] = value;
			}
		}
		public int Width
		{
			get
			{
				// Width and Height are read back as ints through DataConvert.ToInt. What they
				// return for a missing or non-numeric value is decided there, not in this class.
				return  DataConvert.ToInt(this.entityCus["width"]);
			}
			set
			{
				this.entityCus["width"] = value;
			}
		}
		public int Height
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["height"]);
			}
			set
			{
				this.entityCus["height"] = value;
			}
		}
		public DateTime PrintTime
		{
			get
			{
				// Converted with DataConvert.ToDateTime on each read. The setter stores the
				// DateTime unchanged, so the stored value and the returned one can differ only by
				// that conversion.
				return  DataConvert.ToDateTime(this.entityCus["printTime"]);
			}
			set
			{
				this.entityCus["printTime"] = value;
			}
		}
		public string PrintData
		{
			get
			{
				// Kept as one opaque string. Nothing in this class parses or checks its content.
				return  DataConvert.ToString(this.entityCus["printData"]);
			}
			set
			{
				this.entityCus["printData"] = value;
			}
		}
		public int PrintSysId
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["printSysId"]);
			}
			set
			{
				this.entityCus["printSysId"] = value;
			}
		}
		public string UserId
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["userId"]);
			}
			set
			{
				this.entityCus["userId"] = value;
			}
		}
		public string ProductInfo
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["productInfo"]);
			}
			set
			{
				this.entityCus["productInfo"] = value;
			}
		}
		

		/// <summary>
		/// Builds a new instance, then replaces its fresh store with a clone of this one, so the
		/// copy keeps the same table name and column values. How deep that copy goes is decided by
		/// EntityCustom.Clone.
		/// </summary>
		public Bill_printInfo Clone()
		{
			Bill_printInfo obj = new Bill_printInfo();
			obj.entityCus = this.entityCus.Clone();
			return obj;
		}
		/// <summary>
		/// Returns null, not an empty string, when the list is null or has no elements, so callers
		/// must test for null. Otherwise each element's store is gathered in list order (three
		/// entities give a three-item list). ValuesConnectUtil then joins the values of fieldName
		/// with connectChar, applying wrapCharType and trim.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_printInfo> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
		/// <summary>
		/// Same as the full overload with ',' as the separator. A null or empty list still yields
		/// null.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_printInfo> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			return Bill_printInfo.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
        /// 将datatable数据转换成实体类对象的list集合
        /// </summary>
        /// <param name="dt">要转换的datatable</param>
        /// <returns>实体类对象list集合</returns>
        public static IList<Bill_printInfo> TransDataTableToEntityList(DataTable dt)
        {
			// The list is created before the loop, so a table with zero rows yields an empty list
			// rather than null, unlike ConnectValuesWithChar.
			IList<Bill_printInfo> resultList = new List<Bill_printInfo>();
            Bill_printInfo obj = null;
            // dt must not be null, because its Rows and Columns are read directly.
            for(int i=0;i<dt.Rows.Count;i++)
            {
				// A fresh instance per row keeps rows from sharing one store. If obj were reused,
				// every list entry would be the same object holding the last row.
				obj = new Bill_printInfo();
				foreach (DataColumn column in dt.Columns)
				{
					// Every column is copied under its own ColumnName, including columns no
					// property reads. A database null arrives here as DBNull.Value and is handed
					// to SetValue as is.
					obj.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
				}
                resultList.Add(obj);
            }
            return resultList;
        }

    }
    
}
