/*
 * Maps a bill_refundOrder record onto typed properties by keeping every column value in one
 * EntityCustom keyed by column name. Each getter reads the value under its key and converts it
 * through DataConvert, and each setter stores the raw value back under the same key, so a property
 * and its key must stay in step. Rows enter through TransDataTableToEntityList, which copies every
 * column of each DataTable row into a new entity. Clone and ConnectValuesWithChar both work
 * directly on that same store rather than on the typed properties.
 */
using System;
using Renrafen.CommonUtil;
using System.Data;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.DbEntity
{
	public class Bill_RefundOrder:BaseEntity
	{
	    /// <summary>
	    /// The single backing store for every property below; it starts null, the constructor
	    /// replaces it, and Clone swaps in a copy.
	    /// </summary>
	    private EntityCustom entityCus=null;
	    public Bill_RefundOrder()
		{
		    // Each instance gets its own new store labelled bill_refundOrder, so no two entities
		    // share values.
		    entityCus=new EntityCustom("bill_refundOrder");
		}
	    /// <summary>
	    /// Overrides the BaseEntity member so that code holding only the base type, such as the
	    /// list helpers below, reaches the same store the properties use.
	    /// </summary>
	    public override EntityCustom EntityCustom
	    {
	        get { return entityCus; }
	    }
			
        /// <summary>
		/// id
		/// </summary>
		/// <returns></returns>
	    public int Id
	    {
	        // Reads the value under the "id" key and converts it with DataConvert.ToInt; the
	        // setter writes the int unconverted, so every later read goes through the same
	        // conversion.
	        get { return DataConvert.ToInt(entityCus["id"]); }
	        set { entityCus["id"] = value; }
	    }
		
        /// <summary>
		/// shopId
		/// </summary>
		/// <returns></returns>
	    public int ShopId
	    {
	        get { return DataConvert.ToInt(entityCus["shopId"]); }
	        set { entityCus["shopId"] = value; }
	    }
		
        /// <summary>
		/// ordercode
		/// </summary>
		/// <returns></returns>
	    public string Ordercode
	    {
	        get { return DataConvert.ToString(entityCus["ordercode"]); }
	        set { entityCus["ordercode"] = value; }
	    }
		
        /// <summary>
		/// refundId退款流水号
		/// </summary>
		/// <returns></returns>
	    public int RefundId
	    {
	        // Like Id, the refund serial number is an int here, so a stored value is only ever
	        // seen after DataConvert.ToInt.
	        get { return DataConvert.ToInt(entityCus["refundId"]); }
	        set { entityCus["refundId"] = value; }
	    }
		
        /// <summary>
		/// confirmTime公司同意退款时间
		/// </summary>
		/// <returns></returns>
	    public DateTime ConfirmTime
	    {
	        // The DateTime is stored as given and read back through DataConvert.ToDateTime, as
	        // CreatedTime is further down.
	        get { return DataConvert.ToDateTime(entityCus["confirmTime"]); }
	        set { entityCus["confirmTime"] = value; }
	    }
		
        /// <summary>
		/// refundReason退款说明
		/// </summary>
		/// <returns></returns>
	    public string RefundReason
	    {
	        get { return DataConvert.ToString(entityCus["refundReason"]); }
	        set { entityCus["refundReason"] = value; }
	    }
		
        /// <summary>
		/// refundStatus
		/// </summary>
		/// <returns></returns>
	    public int RefundStatus
	    {
	        get { return DataConvert.ToInt(entityCus["refundStatus"]); }
	        set { entityCus["refundStatus"] = value; }
	    }
		
        /// <summary>
		/// refundType
		/// </summary>
		/// <returns></returns>
	    public string RefundType
	    {
	        get { return DataConvert.ToString(entityCus["refundType"]); }
	        set { entityCus["refundType"] = value; }
	    }
		
        /// <summary>
		/// orderAmount订单金额
		/// </summary>
		/// <returns></returns>
	    public string OrderAmount
	    {
	        // OrderAmount and RefundAmount are exposed as strings via DataConvert.ToString, while
	        // DiscountAmount and GoodsPrice below are decimals, so a caller doing arithmetic on
	        // the first two must parse them itself.
	        get { return DataConvert.ToString(entityCus["orderAmount"]); }
	        set { entityCus["orderAmount"] = value; }
	    }
		
        /// <summary>
		/// refundAmount退款金额
		/// </summary>
		/// <returns></returns>
	    public string RefundAmount
	    {
	        get { return DataConvert.ToString(entityCus["refundAmount"]); }
	        set { entityCus["refundAmount"] = value; }
	    }
		
        /// <summary>
		/// skuId
		/// </summary>
		/// <returns></returns>
	    public string SkuId
	    {
	        get { return DataConvert.ToString(entityCus["skuId"]); }
	        set { entityCus["skuId"] = value; }
	    }
		
        /// <summary>
		/// outerId
		/// </summary>
		/// <returns></returns>
	    public string OuterId
	    {
	        get { return DataConvert.ToString(entityCus["outerId"]); }
	        set { entityCus["outerId"] = value; }
	    }
		
        /// <summary>
		/// outerGoodsId店铺商品ID
		/// </summary>
		/// <returns></returns>
	    public string OuterGoodsId
	    {
	        get { return DataConvert.ToString(entityCus["outerGoodsId"]); }
	        set { entityCus["outerGoodsId"] = value; }
	    }
		
        /// <summary>
		/// discountAmount退款折扣额
		/// </summary>
		/// <returns></returns>
	    public decimal DiscountAmount
	    {
	        // Read through DataConvert.ToDecimal; the setter stores the decimal unconverted.
	        get { return DataConvert.ToDecimal(entityCus["discountAmount"]); }
	        set { entityCus["discountAmount"] = value; }
	    }
		
        /// <summary>
		/// goodsPrice商品单价
		/// </summary>
		/// <returns></returns>
	    public decimal GoodsPrice
	    {
	        get { return DataConvert.ToDecimal(entityCus["goodsPrice"]); }
	        set { entityCus["goodsPrice"] = value; }
	    }
		
        /// <summary>
		/// goodsNumber
		/// </summary>
		/// <returns></returns>
	    public string GoodsNumber
	    {
	        // GoodsNumber is a string, not an int, so a quantity read here needs parsing before
	        // use in arithmetic.
	        get { return DataConvert.ToString(entityCus["goodsNumber"]); }
	        set { entityCus["goodsNumber"] = value; }
	    }
		
        /// <summary>
		/// goodsId
		/// </summary>
		/// <returns></returns>
	    public string GoodsId
	    {
	        get { return DataConvert.ToString(entityCus["goodsId"]); }
	        set { entityCus["goodsId"] = value; }
	    }
		
        /// <summary>
		/// goodsName
		/// </summary>
		/// <returns></returns>
	    public string GoodsName
	    {
	        get { return DataConvert.ToString(entityCus["goodsName"]); }
	        set { entityCus["goodsName"] = value; }
	    }
		
        /// <summary>
		/// goodImage
		/// </summary>
		/// <returns></returns>
	    public string GoodImage
	    {
	        get { return DataConvert.ToString(entityCus["goodImage"]); }
	        set { entityCus["goodImage"] = value; }
	    }
		
        /// <summary>
		/// trackingNumber运单号
		/// </summary>
		/// <returns></returns>
	    public string TrackingNumber
	    {
	        get { return DataConvert.ToString(entityCus["trackingNumber"]); }
	        set { entityCus["trackingNumber"] = value; }
	    }
		
        /// <summary>
		/// createdTime创建时间
		/// </summary>
		/// <returns></returns>
	    public DateTime CreatedTime
	    {
	        get { return DataConvert.ToDateTime(entityCus["createdTime"]); }
	        set { entityCus["createdTime"] = value; }
	    }
		
		/// <summary>
		/// Builds a fresh entity and then replaces its store with a copy of this one's, so the
		/// empty store made by the constructor is discarded and the new entity reads the same keys
		/// and values.
		/// </summary>
		public Bill_RefundOrder Clone()
		{
		    Bill_RefundOrder newEntity = new Bill_RefundOrder();
		    // Reaches the private field of the other instance, which C# allows inside the same
		    // class.
		    newEntity.entityCus = this.entityCus.Clone();
		    return newEntity;
		}
		
		/// <summary>
		/// Collects each entity's EntityCustom into a new list and hands it, with the field name,
		/// separator, wrapping mode and trim flag, to ValuesConnectUtil.ConnectValuesWithChar,
		/// which builds the result. A null or empty list returns null before that call is reached.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_RefundOrder> list, string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
            if (list == null || list.Count <= 0)
                return null;
		    IList<EntityCustom> arr=new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                arr.Add(list[i].EntityCustom);
            }

		    return ValuesConnectUtil.ConnectValuesWithChar(arr, fieldName, connectChar, wrapCharType,trim);
		}
		/// <summary>
		/// Same as the overload above with a comma as the separator; for example a call with
		/// fieldName "ordercode" passes ',' as connectChar.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_RefundOrder> list, string fieldName, WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

	    /// <summary>
	    /// Makes one entity per row of dt and, for each column, stores the cell under the column's
	    /// name, so a property is filled only when a DataTable column name equals its key, e.g. a
	    /// column "refundId" fills RefundId. An empty table gives an empty list, not null.
	    /// </summary>
	    public static IList<Bill_RefundOrder> TransDataTableToEntityList(DataTable dt)
	    {
	        IList<Bill_RefundOrder> enttiyArr=new List<Bill_RefundOrder>();
            Bill_RefundOrder entity=null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity=new Bill_RefundOrder();

                foreach (DataColumn cl in dt.Columns)
                {
                    // The cell is stored as it comes from the DataTable; the typed getters convert
                    // it on each read.
                    entity.EntityCustom.SetValue(cl.ColumnName, dt.Rows[i][cl]);
                }

                enttiyArr.Add(entity);
            }
            return enttiyArr;
	    }
	}
}
