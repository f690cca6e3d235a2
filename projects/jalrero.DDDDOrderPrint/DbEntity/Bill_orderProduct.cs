/*
 * Maps a bill_orderProduct record, product fields tied to an order through Bill_order_id and
 * Ordercode, onto typed properties backed by one EntityCustom keyed by column name. Getters read
 * the value under their key and convert it through DataConvert, and setters store raw values back,
 * so prices come out as decimals, counts and states as ints, and codes, weight and photo as
 * strings. TransDataTableToEntityList fills one entity per DataTable row, Clone copies the store
 * into a new entity, and ConnectValuesWithChar joins one field over a list through
 * ValuesConnectUtil.
 */
using System;
using Renrafen.CommonUtil;
using System.Data;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.DbEntity
{
	public class Bill_orderProduct:BaseEntity
	{
	    /// <summary>
	    /// The single backing store behind every property; replaced wholesale by Clone.
	    /// </summary>
	    private EntityCustom entityCus=null;
	    public Bill_orderProduct()
		{
		    entityCus=new EntityCustom("bill_orderProduct");
		}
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
	        // Reads the "id" key through DataConvert.ToInt; the setter stores the int unconverted.
	        get { return DataConvert.ToInt(entityCus["id"]); }
	        set { entityCus["id"] = value; }
	    }
		
        /// <summary>
		/// bill_order_id
		/// </summary>
		/// <returns></returns>
	    public int Bill_order_id
	    {
	        // Bill_order_id and Ordercode both point at the parent order; nothing here checks that
	        // they agree.
	        get { return DataConvert.ToInt(entityCus["bill_order_id"]); }
	        set { entityCus["bill_order_id"] = value; }
	    }
		
        /// <summary>
		/// ordercode订单编号
		/// </summary>
		/// <returns></returns>
	    public string Ordercode
	    {
	        get { return DataConvert.ToString(entityCus["ordercode"]); }
	        set { entityCus["ordercode"] = value; }
	    }
		
        /// <summary>
		/// ids
		/// </summary>
		/// <returns></returns>
	    public string Ids
	    {
	        // Ids is kept as one plain string with no parsing or splitting in this class.
	        get { return DataConvert.ToString(entityCus["ids"]); }
	        set { entityCus["ids"] = value; }
	    }
		
        /// <summary>
		/// childordercode子订单编号
		/// </summary>
		/// <returns></returns>
	    public string ChildOrderCode
	    {
	        // The property name ChildOrderCode differs in case from its key "childordercode"; the
	        // key, not the property name, is what a DataTable column must match.
	        get { return DataConvert.ToString(entityCus["childordercode"]); }
	        set { entityCus["childordercode"] = value; }
	    }
		
        /// <summary>
		/// productname商品名称
		/// </summary>
		/// <returns></returns>
	    public string Productname
	    {
	        get { return DataConvert.ToString(entityCus["productname"]); }
	        set { entityCus["productname"] = value; }
	    }
		
        /// <summary>
		/// productonlinekey商品线上标识
		/// </summary>
		/// <returns></returns>
	    public string Productonlinekey
	    {
	        get { return DataConvert.ToString(entityCus["productonlinekey"]); }
	        set { entityCus["productonlinekey"] = value; }
	    }
		
        /// <summary>
		/// productsellproperty商品规格
		/// </summary>
		/// <returns></returns>
	    public string Productsellproperty
	    {
	        get { return DataConvert.ToString(entityCus["productsellproperty"]); }
	        set { entityCus["productsellproperty"] = value; }
	    }
		
        /// <summary>
		/// photo
		/// </summary>
		/// <returns></returns>
	    public string Photo
	    {
	        get { return DataConvert.ToString(entityCus["photo"]); }
	        set { entityCus["photo"] = value; }
	    }
		
        /// <summary>
		/// productstate产品状态
		/// </summary>
		/// <returns></returns>
	    public int Productstate
	    {
	        // Product state is an int read through DataConvert.ToInt; this class gives its values
	        // no meaning.
	        get { return DataConvert.ToInt(entityCus["productstate"]); }
	        set { entityCus["productstate"] = value; }
	    }
		
        /// <summary>
		/// price原价
		/// </summary>
		/// <returns></returns>
	    public decimal Price
	    {
	        // Price, Adjustfee, Totalprice and Pricing are separately stored decimals; this class
	        // computes none of them from the others, so setting Nums or Price leaves Totalprice as
	        // it was.
	        get { return DataConvert.ToDecimal(entityCus["price"]); }
	        set { entityCus["price"] = value; }
	    }
		
        /// <summary>
		/// nums
		/// </summary>
		/// <returns></returns>
	    public int Nums
	    {
	        // Quantity is an int here, unlike GoodsNumber in Bill_RefundOrder, which is a string.
	        get { return DataConvert.ToInt(entityCus["nums"]); }
	        set { entityCus["nums"] = value; }
	    }
		
        /// <summary>
		/// adjustfee减扣或增加价
		/// </summary>
		/// <returns></returns>
	    public decimal Adjustfee
	    {
	        get { return DataConvert.ToDecimal(entityCus["adjustfee"]); }
	        set { entityCus["adjustfee"] = value; }
	    }
		
        /// <summary>
		/// totalprice优惠后价格
		/// </summary>
		/// <returns></returns>
	    public decimal Totalprice
	    {
	        get { return DataConvert.ToDecimal(entityCus["totalprice"]); }
	        set { entityCus["totalprice"] = value; }
	    }
		
        /// <summary>
		/// modifytime更新时间
		/// </summary>
		/// <returns></returns>
	    public DateTime Modifytime
	    {
	        get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
	        set { entityCus["modifytime"] = value; }
	    }
		
        /// <summary>
		/// shorttitle商家编码
		/// </summary>
		/// <returns></returns>
	    public string Shorttitle
	    {
	        get { return DataConvert.ToString(entityCus["shorttitle"]); }
	        set { entityCus["shorttitle"] = value; }
	    }
		
        /// <summary>
		/// outercode商品编码
		/// </summary>
		/// <returns></returns>
	    public string Outercode
	    {
	        get { return DataConvert.ToString(entityCus["outercode"]); }
	        set { entityCus["outercode"] = value; }
	    }
		
        /// <summary>
		/// skuonlinekey商品规格线上标识
		/// </summary>
		/// <returns></returns>
	    public string Skuonlinekey
	    {
	        get { return DataConvert.ToString(entityCus["skuonlinekey"]); }
	        set { entityCus["skuonlinekey"] = value; }
	    }
		
        /// <summary>
		/// skuoutercode商品规格编码
		/// </summary>
		/// <returns></returns>
	    public string Skuoutercode
	    {
	        get { return DataConvert.ToString(entityCus["skuoutercode"]); }
	        set { entityCus["skuoutercode"] = value; }
	    }
		
        /// <summary>
		/// publish产品代码
		/// </summary>
		/// <returns></returns>
	    public string Publish
	    {
	        get { return DataConvert.ToString(entityCus["publish"]); }
	        set { entityCus["publish"] = value; }
	    }
		
        /// <summary>
		/// pricing单品出厂价
		/// </summary>
		/// <returns></returns>
	    public decimal Pricing
	    {
	        get { return DataConvert.ToDecimal(entityCus["pricing"]); }
	        set { entityCus["pricing"] = value; }
	    }
		
        /// <summary>
		/// refundstate退款状态
		/// </summary>
		/// <returns></returns>
	    public int Refundstate
	    {
	        // Refund state is an int, while Refundtime and Refundremark beside it are a DateTime
	        // and a string read through their own conversions.
	        get { return DataConvert.ToInt(entityCus["refundstate"]); }
	        set { entityCus["refundstate"] = value; }
	    }
		
        /// <summary>
		/// refundtime退款回传日期
		/// </summary>
		/// <returns></returns>
	    public DateTime Refundtime
	    {
	        get { return DataConvert.ToDateTime(entityCus["refundtime"]); }
	        set { entityCus["refundtime"] = value; }
	    }
		
        /// <summary>
		/// refundremark退款理由
		/// </summary>
		/// <returns></returns>
	    public string Refundremark
	    {
	        get { return DataConvert.ToString(entityCus["refundremark"]); }
	        set { entityCus["refundremark"] = value; }
	    }

        /// <summary>
        /// weight重量
        /// </summary>
        /// <returns></returns>
        public string Weight
        {
            // Weight is a string, unlike the decimal price fields, so a caller summing weights
            // must parse each value.
            get { return DataConvert.ToString(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }
		
		/// <summary>
		/// Builds a fresh entity and replaces its store with a copy of this one's, discarding the
		/// store the constructor made.
		/// </summary>
		public Bill_orderProduct Clone()
		{
		    Bill_orderProduct newEntity = new Bill_orderProduct();
		    newEntity.entityCus = this.entityCus.Clone();
		    return newEntity;
		}
		
		/// <summary>
		/// A null or empty list returns null; otherwise each entity's store is gathered and
		/// ValuesConnectUtil joins the named field.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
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
		/// Forwards to the overload above with ',' as the separator.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

	    /// <summary>
	    /// Makes one entity per row of dt, storing each cell under its column name; an empty table
	    /// gives an empty list.
	    /// </summary>
	    public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
	    {
	        IList<Bill_orderProduct> enttiyArr=new List<Bill_orderProduct>();
            Bill_orderProduct entity=null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity=new Bill_orderProduct();

                foreach (DataColumn cl in dt.Columns)
                {
                    // The cell is stored as it comes from the DataTable, before any conversion;
                    // the typed getters convert it on each read.
                    entity.EntityCustom.SetValue(cl.ColumnName, dt.Rows[i][cl]);
                }

                enttiyArr.Add(entity);
            }
            return enttiyArr;
	    }
	}
}
