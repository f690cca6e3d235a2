/*
 * Wraps one row in an EntityCustom created for the table bill_orderProduct and exposes each column
 * as a typed property. Getters convert through DataConvert to int, decimal, DateTime or string.
 * Setters store the given value under the same key unchanged. Prices and amounts are plain stored
 * decimals: no property computes one from another. The static helpers clone an instance, join one
 * field's values across a list through ValuesConnectUtil, and build a list of instances from the
 * rows of a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
	public class Bill_product : BaseEntity
	{
		private EntityCustom entityCus;
        public Bill_product()
		{
			// The table name passed here is bill_orderProduct, which differs from the class name.
			// Code that looks the table up by this class's name will not find it.
			this.entityCus = new EntityCustom("bill_orderProduct");
		}
		public override EntityCustom EntityCustom
		{
			get
			{
				return this.entityCus;
			}
		}
	
		/// <summary>
		/// 订单key值
		/// </summary>
		public int Id
		{
			get
			{
				// Read as an int through DataConvert.ToInt. The same key "id" is written by the
				// setter.
				return  DataConvert.ToInt(this.entityCus["id"]);
			}
			set
			{
				this.entityCus["id"] = value;
			}
		}


        public  int Bill_order_id
        {
            get
            {
                // Stored under the key bill_order_id as an int, read and written like the other
                // integer columns.
                return DataConvert.ToInt(this.entityCus["bill_order_id"]);
            }
            set
            {
                this.entityCus["bill_order_id"] = value;
            }
        }

		/// <summary>
		/// 订单号
		/// </summary>
		public string Ordercode
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["ordercode"]);
			}
			set
			{
				this.entityCus["ordercode"] = value;
			}
		}

        public string Ids
        {
            get
            {
                // A string column kept apart from the integer Id. This class does not parse it or
                // relate it to Id.
                return DataConvert.ToString(this.entityCus["ids"]);
            }
            set
            {
                this.entityCus["ids"] = value;
            }
        }
		/// <summary>
		/// 内部子订单号
		/// </summary>
		public string ChildOrderCode
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["childordercode"]);
			}
			set
			{
				this.entityCus["childordercode"] = value;
			}
		}
		/// <summary>
		/// 商品名称
		/// </summary>
		public string Productname
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["productname"]);
			}
			set
			{
				this.entityCus["productname"] = value;
			}
		}
		/// <summary>
		/// 商品ID
		/// </summary>
		public string Productonlinekey
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["productonlinekey"]);
			}
			set
			{
				this.entityCus["productonlinekey"] = value;
			}
		}
		/// <summary>
		/// 明细描述
		/// </summary>
		public string Productsellproperty
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["productsellproperty"]);
			}
			set
			{
				this.entityCus["productsellproperty"] = value;
			}
		}
		/// <summary>
		/// 商品图片
		/// </summary>
		public string Photo
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["photo"]);
			}
			set
			{
				this.entityCus["photo"] = value;
			}
		}
		/// <summary>
		/// 商品状态
		/// </summary>
		public int Productstate
		{
			get
			{
				// Stored as a raw int code. This class defines no meaning or range for its values.
				return  DataConvert.ToInt(this.entityCus["productstate"]);
			}
			set
			{
				this.entityCus["productstate"] = value;
			}
		}
		/// <summary>
		/// 单价（未格式化）
		/// </summary>
		public decimal Price
		{
			get
			{
				// Read as a decimal through DataConvert.ToDecimal on every access. The setter
				// keeps the decimal as given, with no rounding or formatting here.
				return  DataConvert.ToDecimal(this.entityCus["price"]);
			}
			set
			{
				this.entityCus["price"] = value;
			}
		}
		/// <summary>
		/// 数量
		/// </summary>
		public int Nums
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["nums"]);
			}
			set
			{
				this.entityCus["nums"] = value;
			}
		}
		/// <summary>
		/// 调价金额（未格式化）
		/// </summary>
		public decimal Adjustfee
		{
			get
			{
				// Adjustfee is stored on its own. Neither Price nor Totalprice is adjusted by it
				// inside this class.
				return  DataConvert.ToDecimal(this.entityCus["adjustfee"]);
			}
			set
			{
				this.entityCus["adjustfee"] = value;
			}
		}
		/// <summary>
		/// 总价
		/// </summary>
		public decimal Totalprice
		{
			get
			{
				// Totalprice is read from its own column rather than derived. For example, Price
				// 10 and Nums 3 do not make Totalprice 30 unless a caller sets it.
				return  DataConvert.ToDecimal(this.entityCus["totalprice"]);
			}
			set
			{
				this.entityCus["totalprice"] = value;
			}
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime Modifytime
		{
			get
			{
				return  DataConvert.ToDateTime(this.entityCus["modifytime"]);
			}
			set
			{
				this.entityCus["modifytime"] = value;
			}
		}
		/// <summary>
		/// 商品简称
		/// </summary>
		public string Shorttitle
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["shorttitle"]);
			}
			set
			{
				this.entityCus["shorttitle"] = value;
			}
		}
		/// <summary>
		/// 商家编码
		/// </summary>
		public string Outercode
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["outercode"]);
			}
			set
			{
				this.entityCus["outercode"] = value;
			}
		}
		/// <summary>
		/// SKU编码
		/// </summary>
		public string Skuonlinekey
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["skuonlinekey"]);
			}
			set
			{
				this.entityCus["skuonlinekey"] = value;
			}
		}
		/// <summary>
		/// 外部商家编码
		/// </summary>
		public string Skuoutercode
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["skuoutercode"]);
			}
			set
			{
				this.entityCus["skuoutercode"] = value;
			}
		}
		/// <summary>
		/// 商品发布状态
		/// </summary>
		public string Publish
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["publish"]);
			}
			set
			{
				this.entityCus["publish"] = value;
			}
		}
		/// <summary>
		/// 定价
		/// </summary>
		public decimal Pricing
		{
			get
			{
				return  DataConvert.ToDecimal(this.entityCus["pricing"]);
			}
			set
			{
				this.entityCus["pricing"] = value;
			}
		}
		/// <summary>
		/// 退款状态
		/// </summary>
		public int Refundstate
		{
			get
			{
				return  DataConvert.ToInt(this.entityCus["refundstate"]);
			}
			set
			{
				this.entityCus["refundstate"] = value;
			}
		}
		/// <summary>
		/// 退款时间
		/// </summary>
		public DateTime Refundtime
		{
			get
			{
				// Converted through DataConvert.ToDateTime. A row with no refund may give whatever
				// that method returns for an empty value.
				return  DataConvert.ToDateTime(this.entityCus["refundtime"]);
			}
			set
			{
				this.entityCus["refundtime"] = value;
			}
		}
		/// <summary>
		/// 退款备注
		/// </summary>
		public string Refundremark
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["refundremark"]);
			}
			set
			{
				this.entityCus["refundremark"] = value;
			}
		}
		/// <summary>
		/// 子单商品重量
		/// </summary>
		public string Weight
		{
			get
			{
				// Kept as a string, not a number. Callers that add or compare weights must parse
				// it themselves.
				return  DataConvert.ToString(this.entityCus["weight"]);
			}
			set
			{
				this.entityCus["weight"] = value;
			}
		}
		/// <summary>
		/// 子订单是否可发货
		/// </summary>
		public string CanSendGoods
		{
			get
			{
				// A string column, not a bool. Comparisons against it must match the stored text
				// exactly.
				return  DataConvert.ToString(this.entityCus["canSendGoods"]);
			}
			set
			{
				this.entityCus["canSendGoods"] = value;
			}
		}
		/// <summary>
		/// 子订单不可发货原因
		/// </summary>
		public string CantSendReason
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["cantSendReason"]);
			}
			set
			{
				this.entityCus["cantSendReason"] = value;
			}
		}
		/// <summary>
		/// 第三方系统编码
		/// </summary>
		public string ThirdPartySysCode
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["thirdPartySysCode"]);
			}
			set
			{
				this.entityCus["thirdPartySysCode"] = value;
			}
		}
		/// <summary>
		/// 第三方系统店铺ID
		/// </summary>
		public string ThirdPartyShopID
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["thirdPartyShopID"]);
			}
			set
			{
				this.entityCus["thirdPartyShopID"] = value;
			}
		}
		/// <summary>
		/// 编码或链接
		/// </summary>
		public string ThirdPartyOuterCodeOrUrl
		{
			get
			{
				return  DataConvert.ToString(this.entityCus["thirdPartyOuterCodeOrUrl"]);
			}
			set
			{
				this.entityCus["thirdPartyOuterCodeOrUrl"] = value;
			}
		}
		/// <summary>
		/// 0为商品 1为赠品 2为加价购商品 3为换购商品
		/// </summary>
		public int IsGift
		{
			get
			{
				// The key is "IsGift" with a capital letter, unlike the lower-camel keys of the
				// other columns. It must match the column name that SetValue stores.
				return  DataConvert.ToInt(this.entityCus["IsGift"]);
			}
			set
			{
				this.entityCus["IsGift"] = value;
			}
		}
		
        /// <summary>
        /// Builds a new instance and replaces its store with a clone of this one, so the copy
        /// carries the same table name and values.
        /// </summary>
        public Bill_product Clone()
        {
            Bill_product obj = new Bill_product();
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }
        /// <summary>
        /// Returns null for a null or empty list. Otherwise it gathers each element's store in
        /// order and lets ValuesConnectUtil join the values of fieldName with connectChar, applying
        /// wrapCharType and trim.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_product> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        /// Shorthand for the full overload with ',' as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_product> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return Bill_product.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将datatable数据转换成实体类对象的list集合
        /// </summary>
        /// <param name="dt">要转换的datatable</param>
        /// <returns>实体类对象list集合</returns>
        public static IList<Bill_product> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table yields an empty list, not null. A null dt is not handled and fails
            // when Rows is read.
            IList<Bill_product> resultList = new List<Bill_product>();
            Bill_product obj = null;
            for(int i=0;i<dt.Rows.Count;i++)
            {
                // A new instance per row, so each list entry owns its own store.
                obj = new Bill_product();
                foreach (DataColumn column in dt.Columns)
                {
                    // Each column name becomes a key, so a result column must be named exactly as
                    // a property's key (for example "IsGift") for that property to see it.
                    obj.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                resultList.Add(obj);
            }
            return resultList;
        }

    }
    
}
