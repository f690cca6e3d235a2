/*
 * Represents one bill_orderProduct record as typed properties over a private EntityCustom. Every
 * property converts its stored value through DataConvert on read (ToInt, ToLong, ToDecimal,
 * ToString or ToDateTime) and writes the raw value back under the same key on set, so nothing is
 * cached outside the EntityCustom. No property derives another: totals, fees and states are stored
 * exactly as they were assigned or loaded. TransDataTableToEntityList builds instances from
 * DataTable rows, Clone copies one, and ConnectValuesWithChar reduces a list to a joined string of
 * one field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.DbEntity
{
	/// <summary>
	/// 对象Bill_orderProduct
	/// </summary>
	public class Bill_orderProduct : BaseEntity
	{	

		/// <summary>
		/// Sole storage for every property below; only the constructor and Clone assign it.
		/// </summary>
		private EntityCustom entityCus= null;

		/// <summary>
		/// 默认构造器
		/// </summary>
		public Bill_orderProduct() : base()
		{
			this.entityCus = new EntityCustom("bill_orderProduct");
		}

		/// <summary>
		/// 取得实体自定义包裹对象
		/// </summary>
		public override EntityCustom EntityCustom
		{
			get
			{
				return entityCus;
			}
		}

		public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
			set{ entityCus["id"] = value; }
		}

		/// <summary>
		/// Kept under its own key "ids" as a string, separate from the int Id stored under "id";
		/// setting one leaves the other untouched.
		/// </summary>
		public string Ids
		{
			get{ return DataConvert.ToString(entityCus["ids"]); }
			set{ entityCus["ids"] = value; }
		}

		/// <summary>
		/// FenxiaoId, TcOrderId and ItemId are long and read with DataConvert.ToLong, so
		/// identifiers above int.MaxValue (2147483647) keep their full value.
		/// </summary>
		public long FenxiaoId
		{
			get{ return DataConvert.ToLong(entityCus["fenxiaoid"]); }
			set{ entityCus["fenxiaoid"] = value; }
		}

		public long TcOrderId
		{
			get{ return DataConvert.ToLong(entityCus["tcorderid"]); }
			set{ entityCus["tcorderid"] = value; }
		}

		public long ItemId
		{
			get{ return DataConvert.ToLong(entityCus["itemid"]); }
			set{ entityCus["itemid"] = value; }
		}

		/// <summary>
		/// 子订单状态，由于一笔交易中包含多个商品，可能出现某些商品尚未确认收货，而另一些商品已确认收货。
		/// </summary>
		public int Order200Status
		{
			get{ return DataConvert.ToInt(entityCus["order200status"]); }
			set{ entityCus["order200status"] = value; }
		}

		/// <summary>
		/// 子订单的商品实际价格(已弃用，价格以price字段为准).
		/// </summary>
		public decimal AuctionPrice
		{
			get{ return DataConvert.ToDecimal(entityCus["auctionprice"]); }
			set{ entityCus["auctionprice"] = value; }
		}

		/// <summary>
		/// PC促销类型
		/// </summary>
		public string TcPreferentialType
		{
			get{ return DataConvert.ToString(entityCus["tcpreferentialtype"]); }
			set{ entityCus["tcpreferentialtype"] = value; }
		}

		/// <summary>
		/// 淘宝传值过来使用。
		/// </summary>
		public string OldSkuProperties
		{
			get{ return DataConvert.ToString(entityCus["oldskuproperties"]); }
			set{ entityCus["oldskuproperties"] = value; }
		}

		/// <summary>
		/// 商品快照地址。
		/// </summary>
		public string SnapshotUrl
		{
			get{ return DataConvert.ToString(entityCus["snapshoturl"]); }
			set{ entityCus["snapshoturl"] = value; }
		}

		/// <summary>
		/// 商品退款金额。
		/// </summary>
		public decimal RefundFee
		{
			get{ return DataConvert.ToDecimal(entityCus["refundfee"]); }
			set{ entityCus["refundfee"] = value; }
		}

		public decimal TcDiscountFee
		{
			get{ return DataConvert.ToDecimal(entityCus["tcdiscountfee"]); }
			set{ entityCus["tcdiscountfee"] = value; }
		}

		/// <summary>
		/// 订单级优惠分摊金额。
		/// </summary>
		public decimal DiscountFee
		{
			get{ return DataConvert.ToDecimal(entityCus["discountfee"]); }
			set{ entityCus["discountfee"] = value; }
		}

		/// <summary>
		/// 是否享受促销，1：共享，2：独享
		/// </summary>
		public int PromotionType
		{
			get{ return DataConvert.ToInt(entityCus["promotiontype"]); }
			set{ entityCus["promotiontype"] = value; }
		}

		/// <summary>
		/// 子订单的总金额。实际支付金额＝总金额 - 赠品折扣 - PC端优惠 - 无线端优惠 - 淘点金抵扣
		/// </summary>
		public decimal TotalFee
		{
			// The formula in the comment above is not computed here. The setter stores whatever
			// total it is given, and changing any fee or discount property does not update it.
			get{ return DataConvert.ToDecimal(entityCus["totalfee"]); }
			set{ entityCus["totalfee"] = value; }
		}

		public decimal BuyerPayment
		{
			get{ return DataConvert.ToDecimal(entityCus["buyerpayment"]); }
			set{ entityCus["buyerpayment"] = value; }
		}

		public decimal BillFee
		{
			get{ return DataConvert.ToDecimal(entityCus["billfee"]); }
			set{ entityCus["billfee"] = value; }
		}

		/// <summary>
		/// This key keeps its underscores ("bill_order_id") while most others are single lowercase
		/// words, so a DataTable column or a fieldName must use that spelling to reach it.
		/// </summary>
		public int Bill_order_id
		{
			get{ return DataConvert.ToInt(entityCus["bill_order_id"]); }
			set{ entityCus["bill_order_id"] = value; }
		}

		public string Ordercode
		{
			get{ return DataConvert.ToString(entityCus["ordercode"]); }
			set{ entityCus["ordercode"] = value; }
		}

		/// <summary>
		/// Stored under "childordercode", apart from Ordercode under "ordercode"; neither is ever
		/// filled from the other.
		/// </summary>
		public string ChildOrderCode
		{
			get{ return DataConvert.ToString(entityCus["childordercode"]); }
			set{ entityCus["childordercode"] = value; }
		}

		public string Productname
		{
			get{ return DataConvert.ToString(entityCus["productname"]); }
			set{ entityCus["productname"] = value; }
		}

		public string Productonlinekey
		{
			get{ return DataConvert.ToString(entityCus["productonlinekey"]); }
			set{ entityCus["productonlinekey"] = value; }
		}

		public string Productsellproperty
		{
			get{ return DataConvert.ToString(entityCus["productsellproperty"]); }
			set{ entityCus["productsellproperty"] = value; }
		}

		public string Photo
		{
			get{ return DataConvert.ToString(entityCus["photo"]); }
			set{ entityCus["photo"] = value; }
		}

		public int Productstate
		{
			get{ return DataConvert.ToInt(entityCus["productstate"]); }
			set{ entityCus["productstate"] = value; }
		}

		/// <summary>
		/// Price and AuctionPrice use separate keys ("price" and "auctionprice"), so setting one
		/// never changes the other, and neither falls back to the other on read.
		/// </summary>
		public decimal Price
		{
			get{ return DataConvert.ToDecimal(entityCus["price"]); }
			set{ entityCus["price"] = value; }
		}

		public int Nums
		{
			get{ return DataConvert.ToInt(entityCus["nums"]); }
			set{ entityCus["nums"] = value; }
		}

		public decimal Adjustfee
		{
			get{ return DataConvert.ToDecimal(entityCus["adjustfee"]); }
			set{ entityCus["adjustfee"] = value; }
		}

		/// <summary>
		/// Stands apart from Price, Nums and Adjustfee: no code here multiplies or adjusts them, so
		/// setting those leaves Totalprice as it was.
		/// </summary>
		public decimal Totalprice
		{
			get{ return DataConvert.ToDecimal(entityCus["totalprice"]); }
			set{ entityCus["totalprice"] = value; }
		}

		public DateTime Modifytime
		{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set{ entityCus["modifytime"] = value; }
		}

		public string Shorttitle
		{
			get{ return DataConvert.ToString(entityCus["shorttitle"]); }
			set{ entityCus["shorttitle"] = value; }
		}

		public string Outercode
		{
			get{ return DataConvert.ToString(entityCus["outercode"]); }
			set{ entityCus["outercode"] = value; }
		}

		public string Skuonlinekey
		{
			get{ return DataConvert.ToString(entityCus["skuonlinekey"]); }
			set{ entityCus["skuonlinekey"] = value; }
		}

		public string Skuoutercode
		{
			get{ return DataConvert.ToString(entityCus["skuoutercode"]); }
			set{ entityCus["skuoutercode"] = value; }
		}

		public string Publish
		{
			get{ return DataConvert.ToString(entityCus["publish"]); }
			set{ entityCus["publish"] = value; }
		}

		public decimal Pricing
		{
			get{ return DataConvert.ToDecimal(entityCus["pricing"]); }
			set{ entityCus["pricing"] = value; }
		}

		/// <summary>
		/// 退款状态,枚举包括 ： 
		/// WAIT_SELLER_AGREE(买家已经申请退款，等待卖家同意) ， 
		/// WAIT_BUYER_RETURN_GOODS(卖家已经同意退款，等待买家退货) 
		/// WAIT_SELLER_CONFIRM_GOODS(买家已经退货，等待卖家确认收货) 
		/// SELLER_REFUSE_BUYER(卖家拒绝退款), 
		/// CLOSED(退款关闭), 
		/// SUCCESS(退款成功)
		/// </summary>
		public int Refundstate
		{
			get{ return DataConvert.ToInt(entityCus["refundstate"]); }
			set{ entityCus["refundstate"] = value; }
		}

		/// <summary>
		/// 退款时间
		/// </summary>
		public DateTime Refundtime
		{
			get{ return DataConvert.ToDateTime(entityCus["refundtime"]); }
			set{ entityCus["refundtime"] = value; }
		}

		public string Refundremark
		{
			get{ return DataConvert.ToString(entityCus["refundremark"]); }
			set{ entityCus["refundremark"] = value; }
		}

		/// <summary>
		/// 克隆出新对象
		/// </summary>
		/// <returns></returns>
		public Bill_orderProduct Clone()
		{
			Bill_orderProduct tarEntity = new Bill_orderProduct();
			// Overwrites the EntityCustom built by the new instance's constructor with this
			// record's EntityCustom.Clone(). This is legal across instances because the field is
			// private to the class, not to the object.
			tarEntity.entityCus = this.entityCus.Clone();

			return tarEntity;
		}

		/// <summary>
		/// 把对象列表中的指定字段的值连接成字符串，如果对象列表为空，则返回NULL
		/// </summary>
		/// <param name="list">对象列表</param>
		/// <param name="fieldName">指定字段的名称</param>
		/// <param name="connectChar">连接字符</param>
		/// <param name="wrapCharType">包裹字符枚举类型 单引号、双引号、中括号、反斜杠、花括号</param>
		/// <param name="trim">是否取出左右空格</param>
		/// <returns>字段的值连接成字符串</returns>
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list returns null instead of an empty string, so callers need a null
			// check.
			if(list==null||list.Count<=0)return null;

			IList<EntityCustom> listEdit = new List<EntityCustom>();

			for(int i=0; i<list.Count; i++)
			{
				// Only the EntityCustom wrappers are passed on; a null element throws
				// NullReferenceException here.
				listEdit.Add((list[i] as Bill_orderProduct).EntityCustom);
			}

			// ValuesConnectUtil sees wrappers, not properties, so fieldName must be a stored key
			// such as "childordercode", not "ChildOrderCode".
			return ValuesConnectUtil.ConnectValuesWithChar(listEdit,fieldName,connectChar,wrapCharType,trim);
		}

		/// <summary>
		/// 把对象列表中的指定字段的值连接成字符串，如果对象列表为空，则返回NULL
		/// 连接字符为逗号
		/// </summary>
		/// <param name="list">对象列表</param>
		/// <param name="fieldName">指定字段的名称</param>
		/// <param name="wrapCharType">包裹字符枚举类型 单引号、双引号、中括号、反斜杠、花括号</param>
		/// <param name="trim">是否取出左右空格</param>
		/// <returns>字段的值连接成字符串</returns>
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			// Delegates with ',' as the separator and otherwise follows the five-argument
			// overload's rules.
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		///  把DataTable数据转换成对象集合列表
		/// </summary>
		/// <param name="dt">DataTable类型的数据源</param>
		/// <returns>对象集合列表(IList)</returns>
		public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
		{
			IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
			
			Bill_orderProduct tarEntity = null;
			// A table of 3 rows and 28 columns yields 3 entities with 28 SetValue calls each. An
			// empty table returns an empty list, and a null dt throws.
			for(int i=0; i<dt.Rows.Count; i++)
			{
				tarEntity = new Bill_orderProduct();

				foreach(DataColumn dc in dt.Columns)
				{
					// Keys come straight from ColumnName, so a column feeds a property only when
					// its name matches that property's key, for example "refundstate" for
					// Refundstate.
					tarEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				list.Add(tarEntity);
			}

			return list;
		}
	} 
}
