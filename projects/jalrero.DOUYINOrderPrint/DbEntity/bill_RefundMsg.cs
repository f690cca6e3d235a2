/*
 * Holds one row of the bill_RefundMsg table in an EntityCustom keyed by column name. The row
 * covers a type code, order and shop keys, the receiver's old and new name, phone and address, an
 * approval state, and encrypted and index forms of the receiver fields. Properties read through
 * DataConvert and write raw values. Clone, the joining helpers and TransDataTableToEntityList pass
 * that underlying store around, copying it, joining one column across rows, or filling one per
 * DataTable row.
 */
using Renrafen.CommonUtil;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
	public class bill_RefundMsg : BaseEntity
	{
		/// <summary>
		/// 自定义实体对象
		/// </summary>
		private EntityCustom entityCus;

		/// <summary>
		/// 构造函数
		/// </summary>
		public bill_RefundMsg()
		{
			// The table name goes to the store. The keys below must match the incoming DataTable
			// column names.
			entityCus = new EntityCustom("bill_RefundMsg");
		}

		/// <summary>
		///  返回一个类的描述，其中包括名称+主键
		/// </summary>
		public override EntityCustom EntityCustom
		{
			// Returns the live store, not a copy.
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
		/// 店铺ID 
		/// </summary>
		public string shopId
		{
			// shopId is a string here, while the other entities in this folder keep a shop id as
			// an int, so comparisons need a conversion.
			get { return DataConvert.ToString(entityCus["shopId"]);}
			set
			{
				entityCus["shopId"] = value;
			}
		}
		/// <summary>
		/// 0是修改地址，1是催发，2是淘金币退还，3退款，4是网络升级服务费退还 
		/// </summary>
		public int Type
		{
			// Stored as an int with no range check, so values beyond the summary's codes pass
			// through.
			get { return DataConvert.ToInt(entityCus["Type"]);}
			set
			{
				entityCus["Type"] = value;
			}
		}
		/// <summary>
		/// 订单ID 
		/// </summary>
		public string orderCode
		{
			get { return DataConvert.ToString(entityCus["orderCode"]);}
			set
			{
				entityCus["orderCode"] = value;
			}
		}
		/// <summary>
		/// 线上订单状态
		/// </summary>
		public string OrderState
		{
			// The property OrderState uses the key "orderState". The key, not the property name,
			// has to match the column.
			get { return DataConvert.ToString(entityCus["orderState"]);}
			set
			{
				entityCus["orderState"] = value;
			}
		}
		/// <summary>
		/// 旧收货人姓名 
		/// </summary>
		public string Name
		{
			// The old receiver fields pair with the New… fields below. This class never copies one
			// set into the other.
			get { return DataConvert.ToString(entityCus["name"]);}
			set
			{
				entityCus["name"] = value;
			}
		}
		/// <summary>
		/// 旧联系电话 
		/// </summary>
		public string Tel
		{
			get { return DataConvert.ToString(entityCus["tel"]);}
			set
			{
				entityCus["tel"] = value;
			}
		}
		/// <summary>
		/// 旧地区 
		/// </summary>
		public string Receiverdistrict
		{
			get { return DataConvert.ToString(entityCus["Receiverdistrict"]);}
			set
			{
				entityCus["Receiverdistrict"] = value;
			}
		}
		/// <summary>
		/// 旧街道 
		/// </summary>
		public string Receiverstreetaddress
		{
			get { return DataConvert.ToString(entityCus["Receiverstreetaddress"]);}
			set
			{
				entityCus["Receiverstreetaddress"] = value;
			}
		}
		/// <summary>
		/// 新收货人姓名收货人姓名 
		/// </summary>
		public string NewName
		{
			get { return DataConvert.ToString(entityCus["NewName"]);}
			set
			{
				entityCus["NewName"] = value;
			}
		}
		/// <summary>
		/// 新联系电话 
		/// </summary>
		public string NewTel
		{
			get { return DataConvert.ToString(entityCus["NewTel"]);}
			set
			{
				entityCus["NewTel"] = value;
			}
		}
		/// <summary>
		/// 新地区 
		/// </summary>
		public string NewReceiverdistrict
		{
			get { return DataConvert.ToString(entityCus["NewReceiverdistrict"]);}
			set
			{
				entityCus["NewReceiverdistrict"] = value;
			}
		}
		/// <summary>
		/// 新街道 
		/// </summary>
		public string NewReceiverstreetaddress
		{
			get { return DataConvert.ToString(entityCus["NewReceiverstreetaddress"]);}
			set
			{
				entityCus["NewReceiverstreetaddress"] = value;
			}
		}
		/// <summary>
		/// 否已发货 0未发货，1已发货 
		/// </summary>
		public int IsTrade
		{
			get { return DataConvert.ToInt(entityCus["IsTrade"]);}
			set
			{
				entityCus["IsTrade"] = value;
			}
		}
		/// <summary>
		/// 卖家是否同意修改 0未处理，1已同意，2已拒绝 
		/// </summary>
		public string Approved
		{
			// Approved is text even though its summary lists numeric codes, so checks must compare
			// strings such as "1", not ints.
			get { return DataConvert.ToString(entityCus["Approved"]);}
			set
			{
				entityCus["Approved"] = value;
			}
		}
		/// <summary>
		/// 新地区ID 
		/// </summary>
		public int NewReceiverdistrictid
		{
			// An integer id kept alongside the NewReceiverdistrict text. Nothing here derives one
			// from the other.
			get { return DataConvert.ToInt(entityCus["NewReceiverdistrictid"]);}
			set
			{
				entityCus["NewReceiverdistrictid"] = value;
			}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime modifyTime
		{
			get { return DataConvert.ToDateTime(entityCus["modifyTime"]);}
			set
			{
				entityCus["modifyTime"] = value;
			}
		}
		/// <summary>
		/// 昵称加密
		/// </summary>
		public string EncryptReceiverName
		{
			// Each Encrypt… property has an Index… partner. Both are opaque strings here; nothing
			// in this class encrypts, decrypts or builds an index.
			get { return DataConvert.ToString(entityCus["EncryptReceiverName"]);}
			set
			{
				entityCus["EncryptReceiverName"] = value;
			}
		}
		/// <summary>
		/// 昵称索引 
		/// </summary>
		public string IndexReceiverName
		{
			get { return DataConvert.ToString(entityCus["IndexReceiverName"]);}
			set
			{
				entityCus["IndexReceiverName"] = value;
			}
		}
		/// <summary>
		/// 手机号加密 
		/// </summary>
		public string EncryptReceiverPhone
		{
			get { return DataConvert.ToString(entityCus["EncryptReceiverPhone"]);}
			set
			{
				entityCus["EncryptReceiverPhone"] = value;
			}
		}
		/// <summary>
		/// 手机号索引 
		/// </summary>
		public string IndexReceiverPhone
		{
			get { return DataConvert.ToString(entityCus["IndexReceiverPhone"]);}
			set
			{
				entityCus["IndexReceiverPhone"] = value;
			}
		}
		/// <summary>
		/// 详细地址加密 
		/// </summary>
		public string EncryptReceiverAddress
		{
			get { return DataConvert.ToString(entityCus["EncryptReceiverAddress"]);}
			set
			{
				entityCus["EncryptReceiverAddress"] = value;
			}
		}
		/// <summary>
		/// 详细地址索引
		/// </summary>
		public string IndexReceiverAddress
		{
			get { return DataConvert.ToString(entityCus["IndexReceiverAddress"]);}
			set
			{
				entityCus["IndexReceiverAddress"] = value;
			}
		}
		/// <summary>
		/// 克隆一个实体新对象
		/// </summary>
		/// <returns></returns>
		public bill_RefundMsg Clone()
		{
			// Builds a new entity and replaces its store with a clone of this one.
			return new bill_RefundMsg() { entityCus = this.entityCus.Clone() };
		}
		
		/// <summary>
		/// 把多个实体的某个属性值连成一个字符串，如用逗号连接
		/// </summary>
		/// <param name="list">多个实体组成列表</param>
		/// <param name="fieldName">要连接的字段</param>
		/// <param name="connectChar">要连接的字符</param>
		/// <param name="wrapCharType">连接的值是否要包含引用字符</param>
		/// <param name="trim">当连接的值是否需要包含引用字符时，true则把值两边的空白字符(包括空格，制表位等)去掉，false则不去掉</param>
		public static string ConnectValuesWithChar(IList<bill_RefundMsg> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null, not an empty string.
			if (list == null || list.Count <= 0) return null;
			IList<EntityCustom> cusList = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				// Keeps list order. A null element throws on .EntityCustom.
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
		public static string ConnectValuesWithChar(IList<bill_RefundMsg> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Passes ',' as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

        /// <summary>
        /// 把DataTable中的记录转换为一个实体对象列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<bill_RefundMsg> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table yields an empty list. A null dt throws on dt.Rows.
            IList<bill_RefundMsg> resultList = new List<bill_RefundMsg>();
            bill_RefundMsg oneEntity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                oneEntity = new bill_RefundMsg();
                foreach (DataColumn oneColumn in dt.Columns)
                {
                    // Stores each raw cell under its column name, including columns no property
                    // reads.
                    oneEntity.EntityCustom.SetValue(oneColumn.ColumnName, dt.Rows[i][oneColumn]);
                }
                resultList.Add(oneEntity);
            }
            return resultList;
        }
	}
}
