/*
 * Holds one filter rule: the kind of filter, its values, and whether matching items are included.
 * All of it is kept in a keyed EntityCustom store that the properties read through DataConvert.
 * Static helpers build a list of rules from DataTable rows, or join one field across the rules
 * with ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_districtScreening : BaseEntity    
    {
        #region Members

        EntityCustom entityCus;
        public Bill_districtScreening()
        {
            // The store name keeps the class's capitalised spelling.
            entityCus = new EntityCustom("Bill_districtScreening");
        }

        #endregion

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #region Methods

        /// <summary>
        /// get or set id.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// get or set isContain.<br />
        /// 是否包含
        /// </summary>
        public bool IsContain
        {
            // This flag says whether the listed values are included or excluded; this class
            // applies no filtering itself.
            get { return DataConvert.ToBoolean(entityCus["isContain"]); }
            set { entityCus["isContain"] = value; }
        }
        /// <summary>
        /// get or set filterName.<br />
        /// 筛选类型（1，下级地址、2，配送方式）
        /// </summary>
        public string FilterName
        {
            // Kept as a string although the doc lists the kinds as 1 and 2, so callers compare
            // with "1" or "2" as text.
            get { return DataConvert.ToString(entityCus["filterName"]); }
            set { entityCus["filterName"] = value; }
        }
        /// <summary>
        /// get or set filterValue.<br />
        /// 筛选值（利用csv可存储多条值）
        /// </summary>
        public string FilterValue
        {
            // The whole list of values is one string; splitting it into separate values is left to
            // callers.
            get { return DataConvert.ToString(entityCus["filterValue"]); }
            set { entityCus["filterValue"] = value; }
        }

        /// <summary>
        /// The copy gets entityCus.Clone() in place of the store its own constructor made.
        /// </summary>
        public Bill_districtScreening Clone()
        {
            Bill_districtScreening bill_districtScreening = new Bill_districtScreening();
            bill_districtScreening.entityCus = entityCus.Clone();
            return bill_districtScreening;
        }

        /// <summary>
        /// A null or empty list returns null. Otherwise it hands the stores, in list order, to
        /// ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_districtScreening> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> listvo = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listvo.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(listvo, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_districtScreening> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Makes one rule per row, in row order, with every column copied under its own name. An
        /// empty table gives an empty list.
        /// </summary>
        public static IList<Bill_districtScreening> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_districtScreening> entityList = new List<Bill_districtScreening>();
            Bill_districtScreening entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_districtScreening();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
        #endregion
    }
}
