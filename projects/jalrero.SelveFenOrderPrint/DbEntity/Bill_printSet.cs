/*
 * Holds one print-settings row in an EntityCustom store behind typed properties such as
 * Usemultiprinter, Logisticsprinters and Defaultlogisticsid. Reads convert the stored object
 * through DataConvert, and writes store the value directly. Instances come from the constructor,
 * from TransDataTableToEntityList (one per DataTable row) or from Clone. ConnectValuesWithChar
 * joins one field across a list through ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace jalrero.SelveFenOrderPrint.DbEntity
{
	/// <summary>
	///实体类Bill_printSet 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>	
	public class Bill_printSet:BaseEntity
	{
		/// <summary>
		/// This is the only state; all eight properties read and write keyed values here.
		/// </summary>
		private EntityCustom entityCus;
	
		public Bill_printSet()
		{
			// Constructed with the name "bill_printSet"; Clone replaces this store right after
			// construction.
			this.entityCus=new EntityCustom("bill_printSet");
		}
		
		#region 类对象自定义方法/属性

		/// <summary>
		/// 实体类内部属性
		/// </summary>
		public override EntityCustom EntityCustom 
		{ 
			get {return entityCus;} 
		}
	
		#endregion
        /// <summary>
        /// id
        /// </summary>
        public Int32 Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
		/// <summary>
		/// useMultiPrinter
		/// </summary>
		public bool Usemultiprinter
		{
            // Both bool settings here, this one and Fixlogisticsprintertotmp, are read through
            // DataConvert.ToBoolean, so whatever the column held is turned into true or false on
            // each read.
            get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
            set { entityCus["usemultiprinter"] = value; }
		}
		/// <summary>
		/// modifyTime
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
		}
		/// <summary>
		/// logisticsPrinters
		/// </summary>
		public string Logisticsprinters
		{
            // Logisticsprinters and Invoicetmpprinter are plain strings; this class does not parse
            // any structure inside them.
            get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set { entityCus["logisticsprinters"] = value; }
		}
		/// <summary>
		///  defaultLogisticsId
		/// </summary>
		public Int32 Defaultlogisticsid
		{
            // Defaultlogisticsid and Defaultinvoicetmpid hold ids as Int32 values; this class does
            // not check that they refer to existing rows.
            get { return DataConvert.ToInt(entityCus["defaultlogisticsid"]); }
            set { entityCus["defaultlogisticsid"] = value; }
		}
		/// <summary>
		/// defaultInvoiceTmpId
		/// </summary>
		public Int32 Defaultinvoicetmpid
		{
            get { return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]); }
            set { entityCus["defaultinvoicetmpid"] = value; }
		}
		/// <summary>
		/// invoiceTmpPrinter
		/// </summary>
		public string Invoicetmpprinter
		{
            get { return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
            set { entityCus["invoicetmpprinter"] = value; }
		}
		/// <summary>
		/// fixLogisticsPrinterToTmp
		/// </summary>
		public bool Fixlogisticsprintertotmp
		{
            get { return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]); }
            set { entityCus["fixlogisticsprintertotmp"] = value; }
		}


        #region 类对象方法

        // 克隆赋值
		public Bill_printSet Clone()
        {
			Bill_printSet entity = new Bill_printSet();
			// Swaps the newly built instance's store for the clone of this one, which C# allows
			// because the private field belongs to the same class.
			entity.entityCus = this.entityCus.Clone();
            return entity;
		}

        // 将对象集合按某个属性拼接成字符串,用指定字符分割
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty input yields null rather than an empty string.
            if (list == null || list.Count <= 0) return null;
            IList<EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }
        // 将对象集合按某个属性拼接成字符串,逗号分割
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated shortcut for the overload above.
            return ConnectValuesWithChar(list, fieldName, ',',wrapCharType,trim);
        }


        public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt)
        { 
            IList<Bill_printSet> list = new List<Bill_printSet>();
            Bill_printSet entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_printSet();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column is copied under its own ColumnName. A null database cell is
                    // passed as DBNull.Value, and a null dt throws on dt.Rows.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }

		#endregion
		
	}
}
