// Bill_printSet of the purchase order tool: copied from projects/jalrero.OrderPrint/DbEntity/Bill_printSet.cs (the same class of another order tool) and fitted to this tool.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// 订单打印设置
    /// </summary>
    public class Bill_printSet : BaseEntity
    {
        /// <summary>
        /// The only store for this record's values, keyed by column name. Every property's key must
        /// match a column of "bill_printSet".
        /// </summary>
        private EntityCustom entityCus = null;

        #region 构造函数
        /// <summary>
        /// Binds the record to the "bill_printSet" table. Clone and TransDataTableToEntityList
        /// build instances through this constructor.
        /// </summary>
        public Bill_printSet()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("bill_printSet");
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
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:使用多打印机(获取/设置)
        /// </summary>
        public bool Usemultiprinter
        {
            // Read through DataConvert.ToBoolean, so the stored column may hold any value that
            // helper accepts.
            get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
            set { entityCus["usemultiprinter"] = value; }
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
        /// 属性:快递单打印机(获取/设置)
        /// </summary>
        public string Logisticsprinters
        {
            // A single string, even though the name is plural. Its format for several printers is
            // set by the callers that write it.
            get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set { entityCus["logisticsprinters"] = value; }
        }

        /// <summary>
        /// 属性:默认物流单模板(获取/设置)
        /// </summary>
        public int Defaultlogisticsid
        {
            // Holds a template id, not a printer name.
            get { return DataConvert.ToInt(entityCus["defaultlogisticsid"]); }
            set { entityCus["defaultlogisticsid"] = value; }
        }

        /// <summary>
        /// 属性:默认发票模板(获取/设置)
        /// </summary>
        public int Defaultinvoicetmpid
        {
            get { return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]); }
            set { entityCus["defaultinvoicetmpid"] = value; }
        }

        /// <summary>
        /// 属性:发票打印机(获取/设置)
        /// </summary>
        public string Invoicetmpprinter
        {
            get { return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
            set { entityCus["invoicetmpprinter"] = value; }
        }

        /// <summary>
        /// 属性:固定物流到指定打印机(获取/设置)
        /// </summary>
        public bool Fixlogisticsprintertotmp
        {
            get { return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]); }
            set { entityCus["fixlogisticsprintertotmp"] = value; }
        }
        #endregion


        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Bill_printSet Clone()
        {
            // The copy takes entityCus.Clone's result in place of its own store. How much it
            // shares with the source depends on that method.
            return new Bill_printSet() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string.
            if (list == null || list.Count <= 0) { return null; }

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
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_printSet> list = new List<Bill_printSet>();
            Bill_printSet temp_entity = null;
            // No rows give an empty list. A null dt throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Bill_printSet();
                // Each column is stored under its column name, which must match the keys the
                // properties use.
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
