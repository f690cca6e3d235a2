/*
 * Wraps one row of the bill_orderProduct table as a typed object. Each property reads and writes a
 * named slot in a single EntityCustom, and converts on read through DataConvert. Because that
 * EntityCustom holds all the state, the helpers work on it directly. Clone duplicates it through
 * EntityCustom.Clone. ConnectValuesWithChar hands the stores of many entities to ValuesConnectUtil
 * to join one column's values. TransDataTableToEntityList builds one entity per DataTable row by
 * copying each column under its own name.
 */
using Renrafen.CommonUtil;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
	public class Bill_orderProduct : BaseEntity
	{
		/// <summary>
		/// 自定义实体对象
		/// </summary>
		private EntityCustom entityCus;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Bill_orderProduct()
		{
			// The properties below read keys that TransDataTableToEntityList stores under
			// DataTable column names. A property whose key string differs from the column name
			// will not see the loaded value.
			entityCus = new EntityCustom("bill_orderProduct");
		}

		/// <summary>
		///  返回一个类的描述，其中包括名称+主键
		/// </summary>
		public override EntityCustom EntityCustom
		{
			// Returns the live store, not a copy. Writes made through it show up in the typed
			// properties, and the static helpers below pass it on as is.
			get { return entityCus; }
		}
		
		/// <summary>
		/// reqid
		/// </summary>
		public int Id
		{
			get { return DataConvert.ToInt(entityCus["id"]);}
			set
			{
				entityCus["id"] = value;
			}
		}
		/// <summary>
		/// reqid
		/// </summary>
		public int Bill_order_id
		{
			get { return DataConvert.ToInt(entityCus["bill_order_id"]);}
			set
			{
				entityCus["bill_order_id"] = value;
			}
		}
		/// <summary>
		/// 订单号
		/// </summary>
		public string Ordercode
		{
			get { return DataConvert.ToString(entityCus["ordercode"]);}
			set
			{
				entityCus["ordercode"] = value;
			}
		}
		/// <summary>
		/// 订单号
		/// </summary>
		public string Ids
		{
			// This is a separate string slot under "ids", distinct from the integer Id under "id".
			// Nothing here keeps the two in step.
			get { return DataConvert.ToString(entityCus["ids"]);}
			set
			{
				entityCus["ids"] = value;
			}
		}
		/// <summary>
		/// 子订单号
		/// </summary>
		public string ChildOrderCode
		{
			get { return DataConvert.ToString(entityCus["childordercode"]);}
			set
			{
				entityCus["childordercode"] = value;
			}
		}
		/// <summary>
		/// 商品名称
		/// </summary>
		public string Productname
		{
			get { return DataConvert.ToString(entityCus["productname"]);}
			set
			{
				entityCus["productname"] = value;
			}
		}
		/// <summary>
		/// 宝贝ID
		/// </summary>
		public string Productonlinekey
		{
			get { return DataConvert.ToString(entityCus["productonlinekey"]);}
			set
			{
				entityCus["productonlinekey"] = value;
			}
		}
		/// <summary>
		/// 商品外部编码
		/// </summary>
		public string Productsellproperty
		{
			get { return DataConvert.ToString(entityCus["productsellproperty"]);}
			set
			{
				entityCus["productsellproperty"] = value;
			}
		}
		/// <summary>
		/// 宝贝图片
		/// </summary>
		public string Photo
		{
			get { return DataConvert.ToString(entityCus["photo"]);}
			set
			{
				entityCus["photo"] = value;
			}
		}
		/// <summary>
		/// 0正常 2退单 1买家已申请退款 
		/// </summary>
		public int Productstate
		{
			// The setter stores the int as given, with no check against the codes in the summary,
			// so any other value passes through unchanged.
			get { return DataConvert.ToInt(entityCus["productstate"]);}
			set
			{
				entityCus["productstate"] = value;
			}
		}
		/// <summary>
		/// 商品价格
		/// </summary>
		public decimal Price
		{
			get { return DataConvert.ToDecimal(entityCus["price"]);}
			set
			{
				entityCus["price"] = value;
			}
		}
		/// <summary>
		/// 宝贝数量 
		/// </summary>
		public int Nums
		{
			get { return DataConvert.ToInt(entityCus["nums"]);}
			set
			{
				entityCus["nums"] = value;
			}
		}
		/// <summary>
		/// 调价金额
		/// </summary>
		public decimal Adjustfee
		{
			get { return DataConvert.ToDecimal(entityCus["adjustfee"]);}
			set
			{
				entityCus["adjustfee"] = value;
			}
		}
		/// <summary>
		/// 此次支付金额 
		/// </summary>
		public decimal Totalprice
		{
			// The "totalprice" slot is independent of Pricing. Nothing in this class computes
			// either one from Price, Nums or Adjustfee.
			get { return DataConvert.ToDecimal(entityCus["totalprice"]);}
			set
			{
				entityCus["totalprice"] = value;
			}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(entityCus["modifytime"]);}
			set
			{
				entityCus["modifytime"] = value;
			}
		}
		/// <summary>
		/// 商品简称 
		/// </summary>
		public string Shorttitle
		{
			get { return DataConvert.ToString(entityCus["shorttitle"]);}
			set
			{
				entityCus["shorttitle"] = value;
			}
		}
		/// <summary>
		/// 商品编码
		/// </summary>
		public string Outercode
		{
			get { return DataConvert.ToString(entityCus["outercode"]);}
			set
			{
				entityCus["outercode"] = value;
			}
		}
		/// <summary>
		/// skuid
		/// </summary>
		public string Skuonlinekey
		{
			get { return DataConvert.ToString(entityCus["skuonlinekey"]);}
			set
			{
				entityCus["skuonlinekey"] = value;
			}
		}
		/// <summary>
		/// sku外部编码商家设置的SKU
		/// </summary>
		public string Skuoutercode
		{
			get { return DataConvert.ToString(entityCus["skuoutercode"]);}
			set
			{
				entityCus["skuoutercode"] = value;
			}
		}
		/// <summary>
		/// 关联 
		/// </summary>
		public string Publish
		{
			get { return DataConvert.ToString(entityCus["publish"]);}
			set
			{
				entityCus["publish"] = value;
			}
		}
		/// <summary>
		/// 实付金额
		/// </summary>
		public decimal Pricing
		{
			get { return DataConvert.ToDecimal(entityCus["pricing"]);}
			set
			{
				entityCus["pricing"] = value;
			}
		}
		/// <summary>
		/// 退款状态 
		/// </summary>
		public int Refundstate
		{
			get { return DataConvert.ToInt(entityCus["refundstate"]);}
			set
			{
				entityCus["refundstate"] = value;
			}
		}
		/// <summary>
		/// 退款时间
		/// </summary>
		public DateTime Refundtime
		{
			get { return DataConvert.ToDateTime(entityCus["refundtime"]);}
			set
			{
				entityCus["refundtime"] = value;
			}
		}
		/// <summary>
		/// 退款原因
		/// </summary>
		public string Refundremark
		{
			get { return DataConvert.ToString(entityCus["refundremark"]);}
			set
			{
				entityCus["refundremark"] = value;
			}
		}
		/// <summary>
		/// 多子订单ids 
		/// </summary>
		public string itemids
		{
			get { return DataConvert.ToString(entityCus["itemids"]);}
			set
			{
				entityCus["itemids"] = value;
			}
		}
		/// <summary>
		/// 捆绑组合ID 
		/// </summary>
		public string pack_id
		{
			get { return DataConvert.ToString(entityCus["pack_id"]);}
			set
			{
				entityCus["pack_id"] = value;
			}
		}
		/// <summary>
		/// 物流单号 
		/// </summary>
		public string logistics_code
		{
			get { return DataConvert.ToString(entityCus["logistics_code"]);}
			set
			{
				entityCus["logistics_code"] = value;
			}
		}
		/// <summary>
		/// 物流公司
		/// </summary>
		public string logistics_company
		{
			get { return DataConvert.ToString(entityCus["logistics_company"]);}
			set
			{
				entityCus["logistics_company"] = value;
			}
		}
		/// <summary>
		/// 物流公司ID 
		/// </summary>
		public string logistics_companyId
		{
			// The logistics company id is kept as a string here.
			get { return DataConvert.ToString(entityCus["logistics_companyId"]);}
			set
			{
				entityCus["logistics_companyId"] = value;
			}
		}
		/// <summary>
		/// 物流更新时间
		/// </summary>
		public DateTime logistics_time
		{
			get { return DataConvert.ToDateTime(entityCus["logistics_time"]);}
			set
			{
				entityCus["logistics_time"] = value;
			}
		}
		/// <summary>
		/// 店铺Id
		/// </summary>
		public int Shopid
		{
			// The key is "Shopid" with a capital S, while most keys in this class are lowercase.
			// Keep the string exactly as written, so that it matches the stored column name.
			get { return DataConvert.ToInt(entityCus["Shopid"]);}
			set
			{
				entityCus["Shopid"] = value;
			}
		}
		/// <summary>
		/// 克隆一个实体新对象
		/// </summary>
		/// <returns></returns>
		public Bill_orderProduct Clone()
		{
			// Creates a fresh entity, then swaps its constructor-made store for a clone of this
			// one. The copy therefore takes its table name and values from the source, and
			// EntityCustom.Clone decides how deep the copy goes.
			return new Bill_orderProduct() { entityCus = this.entityCus.Clone() };
		}
		
		/// <summary>
		/// 把多个实体的某个属性值连成一个字符串，如用逗号连接
		/// </summary>
		/// <param name="list">多个实体组成列表</param>
		/// <param name="fieldName">要连接的字段</param>
		/// <param name="connectChar">要连接的字符</param>
		/// <param name="wrapCharType">连接的值是否要包含引用字符</param>
		/// <param name="trim">当连接的值是否需要包含引用字符时，true则把值两边的空白字符(包括空格，制表位等)去掉，false则不去掉</param>
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null rather than an empty string, and ValuesConnectUtil
			// is never called.
			if (list == null || list.Count <= 0) return null;
			// Collects the stores in list order, so the joined values follow the order of the
			// entities. Each element must be non-null, or reading .EntityCustom throws.
			IList<EntityCustom> cusList = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				cusList.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
		}
		/// <summary>
		/// 把多个实体的某个属性值连成一个字符串(默认用逗号连接)
		/// </summary>
		/// <param name="list">多个实体组成列表</param>
		/// <param name="fieldName">要连接的字段</param>
		/// <param name="wrapCharType">连接的值是否要包含引用字符</param>
		/// <param name="trim">当连接的值是否需要包含引用字符时，true则把值两边的空白字符(包括空格，制表位等)去掉，false则不去掉</param>
		public static string ConnectValuesWithChar(IList<Bill_orderProduct> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Passes ',' as the separator. Wrapping and trimming still follow the caller's
			// arguments.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

        /// <summary>
        /// 把DataTable中的记录转换为一个实体对象列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<Bill_orderProduct> TransDataTableToEntityList(DataTable dt)
        {
            // Returns an empty list, not null, when dt has no rows. dt itself must not be null,
            // because dt.Rows is read first.
            IList<Bill_orderProduct> resultList = new List<Bill_orderProduct>();
            Bill_orderProduct oneEntity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity per row keeps rows from sharing a store.
                oneEntity = new Bill_orderProduct();
                foreach (DataColumn oneColumn in dt.Columns)
                {
                    // Copies every column, including ones no typed property reads, as the raw row
                    // object. Conversion happens later, in each property getter.
                    oneEntity.EntityCustom.SetValue(oneColumn.ColumnName, dt.Rows[i][oneColumn]);
                }
                resultList.Add(oneEntity);
            }
            return resultList;
        }
	}
}
