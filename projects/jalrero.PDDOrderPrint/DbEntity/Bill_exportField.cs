/*
 * Describes one field that can be offered for export: its display name, code, whether it may be
 * exported, its sort position and its modify time, all kept in a keyed EntityCustom store. The
 * typed properties convert stored values with DataConvert on read. The static helpers load a list
 * from DataTable rows, or join one field across a list through ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_exportField : BaseEntity    
    {
        #region Members

        EntityCustom entityCus;
        public Bill_exportField()
        {
            entityCus = new EntityCustom("bill_exportField");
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
        /// get or set fieldname.<br />
        /// 字段名称
        /// </summary>
        public string Fieldname
        {
            get { return DataConvert.ToString(entityCus["fieldname"]); }
            set { entityCus["fieldname"] = value; }
        }
        /// <summary>
        /// get or set fieldcode.<br />
        /// 字段值
        /// </summary>
        public string Fieldcode
        {
            get { return DataConvert.ToString(entityCus["fieldcode"]); }
            set { entityCus["fieldcode"] = value; }
        }
        /// <summary>
        /// get or set canexport.<br />
        /// true可以导出  false不能导出
        /// </summary>
        public bool Canexport
        {
            // A plain flag; this class does not remove non-exportable fields from any list.
            get { return DataConvert.ToBoolean(entityCus["canexport"]); }
            set { entityCus["canexport"] = value; }
        }
        /// <summary>
        /// get or set sortindex.<br />
        /// 排序值  排序顺序从小到大
        /// </summary>
        public int Sortindex
        {
            // Smaller values come first when callers sort, so fields with 3, 1, 2 are shown as 1,
            // 2, 3. Nothing in this class does the sorting.
            get { return DataConvert.ToInt(entityCus["sortindex"]); }
            set { entityCus["sortindex"] = value; }
        }
        /// <summary>
        /// get or set modifytime.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// The new instance's store is replaced with entityCus.Clone().
        /// </summary>
        public Bill_exportField Clone()
        {
            Bill_exportField bill_exportField = new Bill_exportField();
            bill_exportField.entityCus = entityCus.Clone();
            return bill_exportField;
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise it passes each field's store, in list
        /// order, to ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator; everything else passes through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Rows map one to one onto new entities in row order, so the returned list keeps the
        /// table's order and not Sortindex order. Zero rows give an empty list.
        /// </summary>
        public static IList<Bill_exportField> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_exportField> entityList = new List<Bill_exportField>();
            Bill_exportField entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_exportField();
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
