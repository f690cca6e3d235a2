// Bill_orderProduct of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Bill_orderProduct.cs (the same class of another order tool) and fitted to this tool.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.OrderSaleQuery.DbEntity
{
    /// <summary>
    /// 订单商品(实体类)
    /// </summary>
    public class Bill_orderProduct : BaseEntity
    {
        /// <summary>
        /// The only store for this record's values, keyed by column name. Every property below
        /// reads and writes it, so each property's key must match a column of "bill_orderProduct".
        /// </summary>
        private EntityCustom entityCus = null;

        #region 构造函数
        /// <summary>
        /// Binds the record to the "bill_orderProduct" table. Clone and TransDataTableToEntityList
        /// depend on this constructor to create a fresh store.
        /// </summary>
        public Bill_orderProduct()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("bill_orderProduct");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            // Each getter converts through DataConvert, so a missing or DBNull value turns into
            // whatever DataConvert gives for that type, not an exception thrown here.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:订单主体编号(获取/设置)
        /// </summary>
        public int Bill_order_id
        {
            get { return DataConvert.ToInt(entityCus["bill_order_id"]); }
            set { entityCus["bill_order_id"] = value; }
        }

        /// <summary>
        /// 属性:订单编号(获取/设置)
        /// </summary>
        public string Ordercode
        {
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { entityCus["ordercode"] = value; }
        }

        /// <summary>
        /// 属性:订单商品编号(获取/设置)
        /// 说明:[Id的逗号间隔值]
        /// </summary>
        public string Ids
        {
            // Holds several Id values joined by commas, kept as one string. Callers split and join
            // it themselves.
            get { return DataConvert.ToString(entityCus["ids"]); }
            set { entityCus["ids"] = value; }
        }

        /// <summary>
        /// 属性:子订单编号(获取/设置)
        /// </summary>
        public string ChildOrderCode
        {
            get { return DataConvert.ToString(entityCus["childordercode"]); }
            set { entityCus["childordercode"] = value; }
        }

        /// <summary>
        /// 属性:商品标题(获取/设置)
        /// </summary>
        public string Productname
        {
            get { return DataConvert.ToString(entityCus["productname"]); }
            set { entityCus["productname"] = value; }
        }

        /// <summary>
        /// 属性:商品OnlineKey(获取/设置)
        /// </summary>
        public string Productonlinekey
        {
            get { return DataConvert.ToString(entityCus["productonlinekey"]); }
            set { entityCus["productonlinekey"] = value; }
        }

        /// <summary>
        /// 属性:商品SKU的销售描述(获取/设置)
        /// 说明:[如:是Onlinekey全部子SKU的销售属性:商品有尺码、幅色属性,这里显示【尺码】属性值和【幅色】属性值]
        /// </summary>
        public string Productsellproperty
        {
            get { return DataConvert.ToString(entityCus["productsellproperty"]); }
            set { entityCus["productsellproperty"] = value; }
        }

        /// <summary>
        /// 属性:商品图片(获取/设置)
        /// 说明:[保存完整路径]
        /// </summary>
        public string Photo
        {
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }

        /// <summary>
        /// 属性:商品状态(获取/设置)
        /// 退款状态/促销状态
        /// </summary>
        public int Productstate
        {
            // Holds either a refund state or a promotion state. The value alone does not say which
            // one is meant.
            get { return DataConvert.ToInt(entityCus["productstate"]); }
            set { entityCus["productstate"] = value; }
        }

        /// <summary>
        /// 属性:商品价(获取/设置)
        /// 说明:[单品价格]
        /// </summary>
        public decimal Price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// 属性:购物数量(获取/设置)
        /// </summary>
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// 属性:优惠价格(获取/设置)
        /// </summary>
        public decimal Adjustfee
        {
            get { return DataConvert.ToDecimal(entityCus["adjustfee"]); }
            set { entityCus["adjustfee"] = value; }
        }

        /// <summary>
        /// 属性:该OnlineKey的总价(获取/设置)
        /// 说明:[单项目的总价 即该Id购买的价格]
        /// </summary>
        public decimal Totalprice
        {
            // Stored, not computed. Nothing here keeps it in step with Price, Nums or Adjustfee.
            get { return DataConvert.ToDecimal(entityCus["totalprice"]); }
            set { entityCus["totalprice"] = value; }
        }

        /// <summary>
        /// 属性:修改时间(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 属性:商品的简称(获取/设置)
        /// </summary>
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

        public string Publish
        {
            get { return DataConvert.ToString(entityCus["publish"]); }
            set { entityCus["publish"] = value; }
        }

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
            get { return DataConvert.ToDateTime(entityCus["refundtime"]); }
            set { entityCus["refundtime"] = value; }
        }

        public string Refundremark
        {
            get { return DataConvert.ToString(entityCus["refundremark"]); }
            set { entityCus["refundremark"] = value; }
        }

        /// <summary>
        /// Stored as text, not as a number, so callers parse it themselves.
        /// </summary>
        public string Weight
        {
            get { return DataConvert.ToString(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }
        #endregion


        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Bill_orderProduct Clone()
        {
            // The copy holds whatever entityCus.Clone returns in place of the store its own
            // constructor made. The copy shares exactly as much with the source as
            // EntityCustom.Clone shares.
            return new Bill_orderProduct() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string, so callers must check for null
            // before using the result.
            if (list == null || list.Count <= 0) { return null; }

            // Gathers the underlying stores so the shared joining helper can read fieldName from
            // each record in list order.
            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Same as the overload above, with a comma as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
            Bill_orderProduct temp_entity = null;
            // A table with no rows gives an empty list, never null. A null dt throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Bill_orderProduct();
                // Copies every column under its own column name. A column whose name differs from
                // a property's key is stored but can't be read through that property.
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion
    }
}
