/*
 * Represents one bill_column record as typed properties over one EntityCustom keyed by lowercase
 * column strings: an id, a width, a column name and code, and a modify time. Cloning, joining a
 * field over a list, and loading from a DataTable all go through that same EntityCustom.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.DbEntity
{

    public class Bill_column : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_column()
        {
            this.entityCus = new EntityCustom("bill_column");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

        #region 字段


        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }
        public int Width
        {
            set { this.entityCus["width"] = value; }
            get { return DataConvert.ToInt(this.entityCus["width"]); }
        }
        public string Columnname
        {
            set { this.entityCus["columnname"] = value; }
            get { return DataConvert.ToString(this.entityCus["columnname"]); }
        }
        public string Columncode
        {
            set { this.entityCus["columncode"] = value; }
            get { return DataConvert.ToString(this.entityCus["columncode"]); }
        }
        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 克隆方法，创建当前记录的一个副本
        /// </summary>
        public Bill_column Clone()
        {
            Bill_column clone = new Bill_column();
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// Returns null, not an empty string, for a null or empty list, so callers must check the
        /// result before using it. Otherwise it collects each item's EntityCustom in list order and
        /// leaves the joining, wrapping and trimming to ValuesConnectUtil. fieldName is passed on
        /// unchanged.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Convenience overload that fixes the separator to a comma. It calls the five-argument
        /// version with ',' and so returns the same null for an empty list.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Each row becomes a new Bill_column, and every column of the table is copied in under its
        /// ColumnName, including columns that no property reads. An empty table gives an empty
        /// list, never null.
        /// </summary>
        public static IList<Bill_column> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_column> entityList = new List<Bill_column>();
            Bill_column entity = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_column();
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
