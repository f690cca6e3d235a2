/*
 * Holds one row of the bill_printSet print-settings table in an EntityCustom keyed by column name.
 * Typed properties convert on read; the two flags are read through DataConvert.ToBoolean. Clone,
 * the column-joining helpers and TransDataTableToEntityList all work on that underlying
 * EntityCustom, copying it, handing it to ValuesConnectUtil, or filling a new one per DataTable
 * row.
 */
using Renrafen.CommonUtil;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
	public class Bill_printSet : BaseEntity
	{
		/// <summary>
		/// 自定义实体对象
		/// </summary>
		private EntityCustom entityCus;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Bill_printSet()        
		{
			// The table name goes to the store. The property keys below must match the DataTable
			// column names that TransDataTableToEntityList copies in.
			entityCus = new EntityCustom("bill_printSet");
		}

		/// <summary>
		///  返回一个类的描述，其中包括名称+主键
		/// </summary>
		public override EntityCustom EntityCustom
		{
			// Returns the live store itself, so edits made through it are seen by the typed
			// properties.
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
		/// 是否使用多打印机模式(1:开启 0:不开启) 
		/// </summary>
		public bool Usemultiprinter
		{
			// The getter converts with ToBoolean, but the setter stores the bool itself, not the 1
			// or 0 that the summary describes.
			get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]);}
			set
			{
				entityCus["usemultiprinter"] = value;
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
		/// 物流打印机打印方案权限查看(json) 
		/// </summary>
		public string Logisticsprinters
		{
			// Kept as raw JSON text. Nothing in this class parses or checks it.
			get { return DataConvert.ToString(entityCus["logisticsprinters"]);}
			set
			{
				entityCus["logisticsprinters"] = value;
			}
		}
		/// <summary>
		/// 默认物流打印机Id 
		/// </summary>
		public int Defaultlogisticsid
		{
			get { return DataConvert.ToInt(entityCus["defaultlogisticsid"]);}
			set
			{
				entityCus["defaultlogisticsid"] = value;
			}
		}
		/// <summary>
		/// 默认发票打印机Id 
		/// </summary>
		public int Defaultinvoicetmpid
		{
			get { return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]);}
			set
			{
				entityCus["defaultinvoicetmpid"] = value;
			}
		}
		/// <summary>
		/// 发票模板打印设置(如果属于物流面单则用逗号隔开，为0或不存在则以默认物流打印机模板打印) 
		/// </summary>
		public string Invoicetmpprinter
		{
			// Kept as one string. This class neither splits it on commas nor falls back to
			// Defaultlogisticsid; any such handling happens outside it.
			get { return DataConvert.ToString(entityCus["invoicetmpprinter"]);}
			set
			{
				entityCus["invoicetmpprinter"] = value;
			}
		}
		/// <summary>
		/// 是否固定物流打印机到该模板(发票可用)  
		/// </summary>
		public bool Fixlogisticsprintertotmp
		{
			// Like Usemultiprinter, this is read through ToBoolean and written back as a bool.
			get { return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]);}
			set
			{
				entityCus["fixlogisticsprintertotmp"] = value;
			}
		}
		/// <summary>
		/// 克隆一个实体新对象
		/// </summary>
		/// <returns></returns>
		public Bill_printSet Clone()
		{
			// Builds a new entity and replaces its fresh store with a clone of this one.
			// EntityCustom.Clone decides what is duplicated.
			return new Bill_printSet() { entityCus = this.entityCus.Clone() };
		}
		
		/// <summary>
		/// 把多个实体的某个属性值连成一个字符串，如用逗号连接
		/// </summary>
		/// <param name="list">多个实体组成列表</param>
		/// <param name="fieldName">要连接的字段</param>
		/// <param name="connectChar">要连接的字符</param>
		/// <param name="wrapCharType">连接的值是否要包含引用字符</param>
		/// <param name="trim">当连接的值是否需要包含引用字符时，true则把值两边的空白字符(包括空格，制表位等)去掉，false则不去掉</param>
		public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list yields null, not an empty string.
			if (list == null || list.Count <= 0) return null;
			IList<EntityCustom> cusList = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				// Keeps list order. A null element throws when its EntityCustom is read.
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
		public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Uses ',' as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

        /// <summary>
        /// 把DataTable中的记录转换为一个实体对象列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list. A null dt throws on dt.Rows.
            IList<Bill_printSet> resultList = new List<Bill_printSet>();
            Bill_printSet oneEntity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                oneEntity = new Bill_printSet();
                foreach (DataColumn oneColumn in dt.Columns)
                {
                    // Each column is stored under its own name as the raw cell value, and typed
                    // conversion waits for the getters.
                    oneEntity.EntityCustom.SetValue(oneColumn.ColumnName, dt.Rows[i][oneColumn]);
                }
                resultList.Add(oneEntity);
            }
            return resultList;
        }
	}
}
