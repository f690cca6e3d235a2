/*
 * Wraps one bill_JDWaybill record in a field store keyed by column name, so the typed properties
 * read and write named columns. It also adds helpers to clone a record, join one field across many
 * records, and build records from a DataTable. Each getter reads its key through DataConvert, and
 * each setter writes the raw value back under the same key.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_JDWaybill : BaseEntity
    {
        /// <summary>
        /// Holds every column value for this record. The table name given in the constructor and
        /// the key strings used below must match the column names that TransDataTableToEntityList
        /// copies in.
        /// </summary>
        private EntityCustom entityCus;
        public Bill_JDWaybill()
        {
            entityCus = new EntityCustom("bill_JDWaybill");
        }


        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// 自增id
        ///</summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 订单编号
        ///</summary>
        public string OrderCode
        {
            get { return DataConvert.ToString(entityCus["orderCode"]); }
            set { entityCus["orderCode"] = value; }
        }
        /// <summary>
        /// waybillCode
        ///</summary>
        public string WaybillCode
        {
            get { return DataConvert.ToString(entityCus["waybillCode"]); }
            set { entityCus["waybillCode"] = value; }
        }
        /// <summary>
        /// 日期
        ///</summary>
        public string CreateTime
        {
            // CreateTime is kept as a string, so this getter does no date parsing.
            get { return DataConvert.ToString(entityCus["createTime"]); }
            set { entityCus["createTime"] = value; }
        }
        #region 实体克隆
        public Bill_JDWaybill Clone()
        {
            Bill_JDWaybill newEntity = new Bill_JDWaybill();
            // Replaces the store the constructor made with entityCus.Clone(), so the copy gets its
            // values without going through each setter.
            newEntity.entityCus = entityCus.Clone();
            return newEntity;
        }
        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_JDWaybill> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string, so callers must check
            // for null before using the result.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> w = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Passes each record's store to the shared helper in list order.
                w.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(w, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_JDWaybill> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above, with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        //DataTable转换成IList<T>
        public static IList<Bill_JDWaybill> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_JDWaybill> list = new List<Bill_JDWaybill>();
            Bill_JDWaybill t = null;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A fresh entity for each row keeps the list entries distinct. Each column name is
                // passed to SetValue as it stands. An empty table gives an empty list, and a null
                // table throws when dt.Rows is read.
                t = new Bill_JDWaybill();
                foreach (DataColumn column in dt.Columns)
                {
                    t.EntityCustom.SetValue(column.ColumnName, dt.Rows[j][column]);
                }
                list.Add(t);
            }
            return list;
        }
        #endregion
    }
}
