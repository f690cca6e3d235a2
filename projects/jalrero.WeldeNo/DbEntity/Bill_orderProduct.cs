/*
 * Represents one product line of an order as an entity backed by an EntityCustom store named
 * "bill_orderProduct". Every property converts its stored value through DataConvert on read and
 * writes the raw value under a fixed key on write. Clone, the DataTable loader and the two
 * ConnectValuesWithChar overloads all work on that store. The loader fills it row by row, and the
 * join helpers collect the stores of a list and pass them to ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.DbEntity
{
#region >>>Bill_orderProduct entity class -- 淘宝商品<<<
	/// <summary>
	/// Bill_orderProduct entity class. [淘宝商品]
	/// </summary>
	[Serializable]
	public class Bill_orderProduct : BaseEntity
	{
		#region >> Constructor
		/// <summary>
		/// All properties share this one store; nothing else in the class keeps field state.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_orderProduct()
		{
			entityCus = new EntityCustom("bill_orderProduct");
		}

		#endregion

        #region >> CustomObject

        /// <summary>
        /// This override is how the loader and the join helpers below reach each entity's store.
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
		/// The attribute keeps the debugger from stepping into this accessor; the same holds for
		/// every property in the class.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
            set{ entityCus["id"] = value; }
		}

		/// <summary>
		/// This is the numeric order link, stored separately from the string Ordercode below.
		/// Nothing here keeps the two in step.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public int Bill_order_id
		{
			get{ return DataConvert.ToInt(entityCus["bill_order_id"]); }
            set{ entityCus["bill_order_id"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Ordercode
		{
			get{ return DataConvert.ToString(entityCus["ordercode"]); }
            set{ entityCus["ordercode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Ids
		{
			get{ return DataConvert.ToString(entityCus["ids"]); }
            set{ entityCus["ids"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ChildOrderCode
		{
			// The key is all lower case ("childordercode") while the ThirdParty keys further down
			// use mixed case. Keys cannot be worked out from property names by one rule, so copy
			// the exact string when adding a column.
			get{ return DataConvert.ToString(entityCus["childordercode"]); }
            set{ entityCus["childordercode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Productname
		{
			get{ return DataConvert.ToString(entityCus["productname"]); }
            set{ entityCus["productname"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Productonlinekey
		{
			get{ return DataConvert.ToString(entityCus["productonlinekey"]); }
            set{ entityCus["productonlinekey"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Productsellproperty
		{
			get{ return DataConvert.ToString(entityCus["productsellproperty"]); }
            set{ entityCus["productsellproperty"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Photo
		{
			get{ return DataConvert.ToString(entityCus["photo"]); }
            set{ entityCus["photo"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int Productstate
		{
			get{ return DataConvert.ToInt(entityCus["productstate"]); }
            set{ entityCus["productstate"] = value; }
		}

		/// <summary>
		/// Price, Adjustfee, Totalprice and Pricing are four independent decimal cells. This class
		/// never computes Totalprice from Price, Nums or Adjustfee, so whoever sets one must set
		/// the others.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Price
		{
			get{ return DataConvert.ToDecimal(entityCus["price"]); }
            set{ entityCus["price"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int Nums
		{
			get{ return DataConvert.ToInt(entityCus["nums"]); }
            set{ entityCus["nums"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Adjustfee
		{
			get{ return DataConvert.ToDecimal(entityCus["adjustfee"]); }
            set{ entityCus["adjustfee"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Totalprice
		{
			get{ return DataConvert.ToDecimal(entityCus["totalprice"]); }
            set{ entityCus["totalprice"] = value; }
		}

		/// <summary>
		/// Read through DataConvert.ToDateTime. Whatever that returns for an empty cell is what
		/// callers see, because the getter does no check of its own.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public DateTime Modifytime
		{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set{ entityCus["modifytime"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Shorttitle
		{
			get{ return DataConvert.ToString(entityCus["shorttitle"]); }
            set{ entityCus["shorttitle"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Outercode
		{
			get{ return DataConvert.ToString(entityCus["outercode"]); }
            set{ entityCus["outercode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Skuonlinekey
		{
			get{ return DataConvert.ToString(entityCus["skuonlinekey"]); }
            set{ entityCus["skuonlinekey"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Skuoutercode
		{
			get{ return DataConvert.ToString(entityCus["skuoutercode"]); }
            set{ entityCus["skuoutercode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Publish
		{
			get{ return DataConvert.ToString(entityCus["publish"]); }
            set{ entityCus["publish"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Pricing
		{
			get{ return DataConvert.ToDecimal(entityCus["pricing"]); }
            set{ entityCus["pricing"] = value; }
		}

		/// <summary>
		/// Refundstate, Refundtime and Refundremark are stored independently. Setting a refund
		/// state does not stamp Refundtime.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public int Refundstate
		{
			get{ return DataConvert.ToInt(entityCus["refundstate"]); }
            set{ entityCus["refundstate"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public DateTime Refundtime
		{
			get{ return DataConvert.ToDateTime(entityCus["refundtime"]); }
            set{ entityCus["refundtime"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Refundremark
		{
			get{ return DataConvert.ToString(entityCus["refundremark"]); }
            set{ entityCus["refundremark"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ThirdPartySysCode
		{
			// Mixed-case key; it must match the column name used when rows are loaded, or this
			// getter reads a key nothing was filed under.
			get{ return DataConvert.ToString(entityCus["thirdPartySysCode"]); }
            set{ entityCus["thirdPartySysCode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ThirdPartyShopID
		{
			get{ return DataConvert.ToString(entityCus["thirdPartyShopID"]); }
            set{ entityCus["thirdPartyShopID"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ThirdPartyOuterCodeOrUrl
		{
			get{ return DataConvert.ToString(entityCus["thirdPartyOuterCodeOrUrl"]); }
            set{ entityCus["thirdPartyOuterCodeOrUrl"] = value; }
		}

		#endregion 
	
		/// <summary>
		/// 克隆自身类
		/// </summary>
		public Bill_orderProduct Clone()
		{
			Bill_orderProduct result = new Bill_orderProduct();
            // The freshly constructed store is discarded and replaced by the clone of this
            // entity's store.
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
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, char connectChar
				, WrapCharType wrapCharType, bool trim)
		{
			// Null or empty input gives null before anything is built.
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
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName	, WrapCharType wrapCharType, bool trim)
		{
			// This overload only supplies a comma as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
		/// 转换DataTable到实体集中
		/// </summary>
		public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
		{
			// Zero rows give an empty list, never null.
			IList<Bill_orderProduct> result = new List<Bill_orderProduct>();
			Bill_orderProduct retEntity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				retEntity = new Bill_orderProduct();

				foreach (DataColumn dc in dt.Columns)
				{
                    // Cells are stored under ColumnName exactly as the table names them. For
                    // example, a column "productname" feeds Productname, because that getter reads
                    // the same key.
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
