/*
 * Represents one row of the bill_gridColumn table, naming a grid and one of its columns by display
 * name and code, with a sort position. All values live in one EntityCustom store, which the
 * properties read through DataConvert and write directly. Rows enter through
 * TransDataTableToEntityList, which copies each DataTable column into a new entity's store. Clone
 * rebuilds an entity from the store's Clone, and ConnectValuesWithChar joins one field over a
 * list.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;


namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class Bill_gridColumn : BaseEntity
    {
        /// <summary>
        /// This is the only state: the constructor creates it and Clone replaces it.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_gridColumn()
        {
            entityCus = new EntityCustom("bill_gridColumn");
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
        public string Gridname
        {
            get { return DataConvert.ToString(entityCus["gridname"]); }
            set { entityCus["gridname"] = value; }
        }
        public string Gridcode
        {
            get { return DataConvert.ToString(entityCus["gridcode"]); }
            set { entityCus["gridcode"] = value; }
        }
        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { entityCus["columnname"] = value; }
        }
        public string Columncode
        {
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }
        /// <summary>
        /// Sortindex is only stored here, and ordering the columns by it is left to callers.
        /// </summary>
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
        /// Whether the original and the clone share values depends on what EntityCustom.Clone
        /// returns.
        /// </summary>
        public Bill_gridColumn Clone()
        {
            Bill_gridColumn tmp = new Bill_gridColumn();
            tmp.entityCus = this.entityCus.Clone();
            return tmp;
        }

        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input gives null instead of an empty string.
            if (list == null || list.Count <= 0)
                return null;
            IList<EntityCustom> tmpList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                tmpList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Puts a comma between the values.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// A table with no rows gives an empty list, and a null table throws as soon as Rows is
        /// read.
        /// </summary>
        public static IList<Bill_gridColumn> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_gridColumn> list = new List<Bill_gridColumn>();
            Bill_gridColumn tmp = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tmp = new Bill_gridColumn();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Cells pass in as raw objects, so DBNull values reach the store unconverted.
                    tmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tmp);
            }
            return list;
        }
        #endregion

    }
}
