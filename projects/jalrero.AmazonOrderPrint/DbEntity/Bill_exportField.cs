/*
 * Holds one row of the bill_exportField table: a field's name and code, whether it can be
 * exported, and its sort position. Each property is a typed view onto a single EntityCustom store
 * keyed by lower-case column names, and TransDataTableToEntityList fills that store straight from
 * a DataTable's columns. Clone and the ConnectValuesWithChar overloads work on the store rather
 * than on the properties.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;


namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class Bill_exportField : BaseEntity
    {
        /// <summary>
        /// Only Clone swaps this store out, and every getter and setter goes through it.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_exportField()
        {
            entityCus = new EntityCustom("bill_exportField");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region Model

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        public string Fieldname
        {
            get { return DataConvert.ToString(entityCus["fieldname"]); }
            set { entityCus["fieldname"] = value; }
        }
        public string Fieldcode
        {
            get { return DataConvert.ToString(entityCus["fieldcode"]); }
            set { entityCus["fieldcode"] = value; }
        }
        public bool Canexport
        {
            // Canexport and Sortindex are stored as given, and nothing here sorts or filters by
            // them.
            get { return DataConvert.ToBoolean(entityCus["canexport"]); }
            set { entityCus["canexport"] = value; }
        }
        public int Sortindex
        {
            get { return DataConvert.ToInt(entityCus["sortindex"]); }
            set { entityCus["sortindex"] = value; }
        }
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion Model

        #region IDataEntity 成员
        /// <summary>
        /// Builds a fresh entity, then replaces its store with this store's Clone result.
        /// </summary>
        public Bill_exportField Clone()
        {
            Bill_exportField tmp = new Bill_exportField();
            tmp.entityCus = this.entityCus.Clone();
            return tmp;
        }

        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list, so callers must check for null before using
            // the string.
            if (list == null || list.Count <= 0)
                return null;
            IList<EntityCustom> tmpList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                tmpList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated form of the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// Builds one entity per row; an empty table gives an empty list, while a null table throws
        /// at dt.Rows.
        /// </summary>
        public static IList<Bill_exportField> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_exportField> list = new List<Bill_exportField>();
            Bill_exportField tmp = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tmp = new Bill_exportField();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Values go in as raw cell objects, DBNull included, and are converted only
                    // when a property reads them.
                    tmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tmp);
            }
            return list;
        }
        #endregion

    }
}
