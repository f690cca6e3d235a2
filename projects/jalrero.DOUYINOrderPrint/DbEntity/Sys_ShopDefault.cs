/*
 * Holds one row of the sys_ShopDefault table, a shop's defaults, in an EntityCustom keyed by
 * column name. Typed properties convert on read through DataConvert and write raw values. Clone,
 * the column-joining helpers and TransDataTableToEntityList work on that underlying store, copying
 * it, passing it to ValuesConnectUtil, or filling a new one for each DataTable row.
 */
using Renrafen.CommonUtil;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
	public class Sys_ShopDefault : BaseEntity
	{
		/// <summary>
		/// 自定义实体对象
		/// </summary>
		private EntityCustom entityCus;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Sys_ShopDefault()
        {
            // The table name goes to the store. The property keys must match the DataTable column
            // names copied in by TransDataTableToEntityList.
            entityCus = new EntityCustom("sys_ShopDefault");
        }

        /// <summary>
		///  返回一个类的描述，其中包括名称+主键
		/// </summary>
		public override EntityCustom EntityCustom
		{
			// Returns the live store, so edits made through it are seen by the typed properties.
			get { return entityCus; }
		}
		
		/// <summary>
		/// ID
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
		/// 当前授权店铺Id 
		/// </summary>
		public int Shopid
		{
			// The key here is lowercase "shopid", while Bill_orderProduct uses "Shopid". Each
			// string must match its own table's column.
			get { return DataConvert.ToInt(entityCus["shopid"]);}
			set
			{
				entityCus["shopid"] = value;
			}
		}
		/// <summary>
		/// 当前授权店铺名称 
		/// </summary>
		public string Shopname
		{
			get { return DataConvert.ToString(entityCus["shopname"]);}
			set
			{
				entityCus["shopname"] = value;
			}
		}
		/// <summary>
		/// 默认发货地址id 
		/// </summary>
		public int deliveryAddressId
		{
			// This property and its key are both camelCase, unlike the other members, and must
			// stay identical to the column name.
			get { return DataConvert.ToInt(entityCus["deliveryAddressId"]);}
			set
			{
				entityCus["deliveryAddressId"] = value;
			}
		}
		/// <summary>
		/// 发货人信息备用(json)
		/// </summary>
		public string Peopleinfo
		{
			// Kept as raw JSON text. This class never parses it.
			get { return DataConvert.ToString(entityCus["peopleinfo"]);}
			set
			{
				entityCus["peopleinfo"] = value;
			}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return DataConvert.ToString(entityCus["remark"]);}
			set
			{
				entityCus["remark"] = value;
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
		/// 克隆一个实体新对象
		/// </summary>
		/// <returns></returns>
		public Sys_ShopDefault Clone()
		{
			// Creates a new entity and swaps in a clone of this store. EntityCustom.Clone decides
			// how deep the copy goes.
			return new Sys_ShopDefault() { entityCus = this.entityCus.Clone() };
		}
		
		/// <summary>
		/// 把多个实体的某个属性值连成一个字符串，如用逗号连接
		/// </summary>
		/// <param name="list">多个实体组成列表</param>
		/// <param name="fieldName">要连接的字段</param>
		/// <param name="connectChar">要连接的字符</param>
		/// <param name="wrapCharType">连接的值是否要包含引用字符</param>
		/// <param name="trim">当连接的值是否需要包含引用字符时，true则把值两边的空白字符(包括空格，制表位等)去掉，false则不去掉</param>
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Supplies ',' as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

        /// <summary>
        /// 把DataTable中的记录转换为一个实体对象列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
        {
            // Zero rows give an empty list. A null dt throws.
            IList<Sys_ShopDefault> resultList = new List<Sys_ShopDefault>();
            Sys_ShopDefault oneEntity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                oneEntity = new Sys_ShopDefault();
                foreach (DataColumn oneColumn in dt.Columns)
                {
                    // Copies every column's raw value under its column name. Getters convert
                    // later.
                    oneEntity.EntityCustom.SetValue(oneColumn.ColumnName, dt.Rows[i][oneColumn]);
                }
                resultList.Add(oneEntity);
            }
            return resultList;
        }
	}
}
