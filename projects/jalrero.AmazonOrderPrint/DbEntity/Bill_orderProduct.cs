/*
 * Models one product line of an order in the bill_orderProduct table, with the order link, order
 * and child order codes, product and SKU keys, pricing, refund state and invoice details. Each
 * property reads and writes one EntityCustom store keyed by column name and converts on read
 * through DataConvert, so that store is the entity's only state. TransDataTableToEntityList loads
 * rows by copying every DataTable column into a new entity's store. Clone rebuilds an entity
 * around the store's Clone result, and the ConnectValuesWithChar overloads join one field across a
 * list of lines into a delimited string.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;


namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class Bill_orderProduct : BaseEntity
    {
        /// <summary>
        /// The constructor creates this store and only Clone replaces it; no property keeps a value
        /// outside it.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_orderProduct()
        {
            entityCus = new EntityCustom("bill_orderProduct");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region Model

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// This numeric order link is kept apart from the text Ordercode, and nothing here keeps
        /// the two consistent.
        /// </summary>
        public int Bill_order_id
        {
            get { return DataConvert.ToInt(entityCus["bill_order_id"]); }
            set { entityCus["bill_order_id"] = value; }
        }        
        /// <summary>
        /// Ids is a single string, so any list it holds is packed and parsed by the code that uses
        /// it.
        /// </summary>
        public string Ids
        {
            get { return DataConvert.ToString(entityCus["ids"]); }
            set { entityCus["ids"] = value; }
        }
        
        public string Ordercode
        {
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { entityCus["ordercode"] = value; }
        }
        public string ChildOrderCode
        {
            get { return DataConvert.ToString(entityCus["childordercode"]); }
            set { entityCus["childordercode"] = value; }
        }
        public string Productname
        {
            get { return DataConvert.ToString(entityCus["productname"]); }
            set { entityCus["productname"] = value; }
        }
        public string Productonlinekey
        {
            get { return DataConvert.ToString(entityCus["productonlinekey"]); }
            set { entityCus["productonlinekey"] = value; }
        }
        public string Productsellproperty
        {
            get { return DataConvert.ToString(entityCus["productsellproperty"]); }
            set { entityCus["productsellproperty"] = value; }
        }
        public string Photo
        {
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }
        public int Productstate
        {
            get { return DataConvert.ToInt(entityCus["productstate"]); }
            set { entityCus["productstate"] = value; }
        }
        /// <summary>
        /// Price, Nums, Adjustfee and Totalprice are each stored as set, and nothing here derives
        /// Totalprice from the others, so changing the price or quantity leaves the total
        /// unchanged.
        /// </summary>
        public decimal Price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }
        public decimal Adjustfee
        {
            get { return DataConvert.ToDecimal(entityCus["adjustfee"]); }
            set { entityCus["adjustfee"] = value; }
        }
        public decimal Totalprice
        {
            get { return DataConvert.ToDecimal(entityCus["totalprice"]); }
            set { entityCus["totalprice"] = value; }
        }
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        public string Shorttitle
        {
            get { return DataConvert.ToString(entityCus["shorttitle"]); }
            set { entityCus["shorttitle"] = value; }
        }
        public string Outercode
        {
            get { return DataConvert.ToString(entityCus["outercode"]); }
            set { entityCus["outercode"] = value; }
        }
        public string Skuonlinekey
        {
            get { return DataConvert.ToString(entityCus["skuonlinekey"]); }
            set { entityCus["skuonlinekey"] = value; }
        }
        public string Skuoutercode
        {
            get { return DataConvert.ToString(entityCus["skuoutercode"]); }
            set { entityCus["skuoutercode"] = value; }
        }
        /// <summary>
        /// 商品一口价
        /// </summary>
        public string Publish
        {
            // Publish is a string while Pricing is a decimal, so comparing the two needs a parse
            // first.
            get { return DataConvert.ToString(entityCus["publish"]); }
            set { entityCus["publish"] = value; }
        }
        /// <summary>
        /// 实际成交价
        /// </summary>
        public decimal Pricing
        {
            get { return DataConvert.ToDecimal(entityCus["pricing"]); }
            set { entityCus["pricing"] = value; }
        }
        public int Refundstate
        {
            get { return DataConvert.ToInt(entityCus["refundstate"]); }
            set { entityCus["refundstate"] = value; }
        }
        public DateTime Refundtime
        {
            // Refundtime goes through DataConvert.ToDateTime, so a line with no refund returns
            // whatever that conversion gives for an empty value.
            get { return DataConvert.ToDateTime(entityCus["refundtime"]); }
            set { entityCus["refundtime"] = value; }
        }
        public string Refundremark
        {
            get { return DataConvert.ToString(entityCus["refundremark"]); }
            set { entityCus["refundremark"] = value; }
        } 
		/// <summary>
		/// 开票标题
		/// </summary>
        public string Invoicetitle
        {
            // The four invoice fields are free text held on each product line, not on the order.
            get { return DataConvert.ToString(entityCus["invoicetitle"]); }
            set { entityCus["invoicetitle"] = value; }
        }
		/// <summary>
		/// 开票要求
		/// </summary>
        public string Invoicerequirement
        {
            get { return DataConvert.ToString(entityCus["invoicerequirement"]); }
            set { entityCus["invoicerequirement"] = value; }
        }
		/// <summary>
		/// 购买者选择的发票分类
		/// </summary>
        public string Buyerselectedinvoicecategory
        {
            get { return DataConvert.ToString(entityCus["buyerselectedinvoicecategory"]); }
            set { entityCus["buyerselectedinvoicecategory"] = value; }
        }
		/// <summary>
		/// 开票信息，前端买家填写
		/// </summary>
        public string Invoiceinformation
        {
            get { return DataConvert.ToString(entityCus["invoiceinformation"]); }
            set { entityCus["invoiceinformation"] = value; }
        }
        #endregion Model

        #region IDataEntity 成员
        /// <summary>
        /// Starts from a fresh entity and replaces its store with this store's Clone result, so
        /// whether the copy is independent depends on EntityCustom.Clone.
        /// </summary>
        public Bill_orderProduct Clone()
        {
            Bill_orderProduct tmp = new Bill_orderProduct();
            tmp.entityCus = this.entityCus.Clone();
            return tmp;
        }

        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, so callers must handle null rather than an empty
            // string.
            if (list == null || list.Count <= 0)
                return null;
            IList<EntityCustom> tmpList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                tmpList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Joins with a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// Rows are walked in table order, so the list keeps the query's order; an empty table
        /// gives an empty list and a null one throws at dt.Rows.
        /// </summary>
        public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
            Bill_orderProduct tmp = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tmp = new Bill_orderProduct();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell goes in as a raw object, DBNull included, and is converted to int,
                    // decimal or DateTime only when a property reads it.
                    tmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tmp);
            }
            return list;
        }
        #endregion

    }
}
