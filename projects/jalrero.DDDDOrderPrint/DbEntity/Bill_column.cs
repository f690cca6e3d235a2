/*
 * Holds one bill_column record that pairs a grid header's display name with the column code it
 * maps to, plus a width and a modify time. OrderGridColumnAndDataEntity carries lists of these as
 * the header set for the order grid. Values live in one EntityCustom store keyed by column name,
 * and the static helpers clone, join a field over many records, and build records from a
 * DataTable.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_column : BaseEntity
    {
        /// <summary>
        /// Backing store for every property, keyed by names such as "width" and "columncode".
        /// </summary>
        private EntityCustom entityCus;
        public Bill_column()
        {
            entityCus = new EntityCustom("bill_column");
        }


        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// 主键, 自增
        ///</summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 宽度
        ///</summary>
        public int Width
        {
            // Width is read through DataConvert.ToInt, so a stored text value such as "120" is
            // converted on read.
            get { return DataConvert.ToInt(entityCus["width"]); }
            set { entityCus["width"] = value; }
        }
        /// <summary>
        /// 表格头部显示名
        ///</summary>
        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { entityCus["columnname"] = value; }
        }
        /// <summary>
        /// 表格头部对应列名
        ///</summary>
        public string Columncode
        {
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }
        /// <summary>
        /// Modifytime has no header comment but follows the same pattern, converted on read through
        /// DataConvert.ToDateTime.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #region 实体克隆
        public Bill_column Clone()
        {
            Bill_column newEntity = new Bill_column();
            // The copy's store is the result of entityCus.Clone(), not the store built in its
            // constructor.
            newEntity.entityCus = entityCus.Clone();
            return newEntity;
        }
        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // A null or empty list gives null rather than an empty joined string.
                return null;
            }

            IList<EntityCustom> w = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                w.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(w, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Falls back to ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        //DataTable转换成IList<T>
        public static IList<Bill_column> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_column> list = new List<Bill_column>();
            Bill_column t = null;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A new record for each row, so entries do not share state.
                t = new Bill_column();
                foreach (DataColumn column in dt.Columns)
                {
                    // Each column is stored under its exact DataTable name; only names matching
                    // the property keys become visible through properties.
                    t.EntityCustom.SetValue(column.ColumnName, dt.Rows[j][column]);
                }
                list.Add(t);
            }
            return list;
        }
        #endregion
    }
}
