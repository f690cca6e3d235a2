/*
 * Holds one bill_printSet record of print settings: whether several printers are used, the
 * logistics printers, a default logistics id, a default invoice template id and its printer, and
 * whether every order is tied to a logistics label and invoice. Each property reads its key from
 * one EntityCustom store through DataConvert and writes the value back as given. The static
 * helpers clone a settings record, join one named field across a list, and load records from a
 * DataTable.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_printSet : BaseEntity
    {
        /// <summary>
        /// Backing store for all settings. Its keys, such as "usemultiprinter", must equal the
        /// column names loaded by TransDataTableToEntityList.
        /// </summary>
        private EntityCustom entityCus;
        public Bill_printSet()
        {
            entityCus = new EntityCustom("bill_printSet");
        }


        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// Id has no header comment; it is read through DataConvert.ToInt like the other int keys.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 是否启用多个打印机模式
        ///</summary>
        public bool Usemultiprinter
        {
            // Usemultiprinter is converted on read through DataConvert.ToBoolean, whatever form
            // the stored value has.
            get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
            set { entityCus["usemultiprinter"] = value; }
        }
        
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        /// <summary>
        /// Logisticsprinters is a single string; this class does not split it or give it any
        /// format.
        /// </summary>
        public string Logisticsprinters
        {
            get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set { entityCus["logisticsprinters"] = value; }
        }
        public int Defaultlogisticsid
        {
            get { return DataConvert.ToInt(entityCus["defaultlogisticsid"]); }
            set { entityCus["defaultlogisticsid"] = value; }
        }
        /// <summary>
        /// Defaultlogisticsid and Defaultinvoicetmpid are plain ints here; nothing in this class
        /// checks that they refer to existing records.
        /// </summary>
        public int Defaultinvoicetmpid
        {
            get { return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]); }
            set { entityCus["defaultinvoicetmpid"] = value; }
        }
        public string Invoicetmpprinter
        {
            get { return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
            set { entityCus["invoicetmpprinter"] = value; }
        }
        /// <summary>
        /// 是否全部订单都绑定物流面单发货单
        ///</summary>
        public bool Fixlogisticsprintertotmp
        {
            get { return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]); }
            set { entityCus["fixlogisticsprintertotmp"] = value; }
        }
        #region 实体克隆
        public Bill_printSet Clone()
        {
            Bill_printSet newEntity = new Bill_printSet();
            // The copy takes entityCus.Clone() in place of its own fresh store.
            newEntity.entityCus = entityCus.Clone();
            return newEntity;
        }
        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // A null or empty list returns null.
                return null;
            }

            IList<EntityCustom> w = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                w.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(w, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma is the default separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        //DataTable转换成IList<T>
        public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_printSet> list = new List<Bill_printSet>();
            Bill_printSet t = null;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A new settings entity for each row.
                t = new Bill_printSet();
                foreach (DataColumn column in dt.Columns)
                {
                    // Each column is stored under its exact name; only names matching the keys
                    // above show up through properties.
                    t.EntityCustom.SetValue(column.ColumnName, dt.Rows[j][column]);
                }
                list.Add(t);
            }
            return list;
        }
        #endregion
    }

}
