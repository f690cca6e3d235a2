/*
 * Holds one screening record as a typed wrapper over an EntityCustom created with the name
 * Bill_districtScreening. The record has an id, a contain flag, a filter name and a filter value.
 * Like the other entities here, it can be cloned, built in bulk from a DataTable, or reduced to
 * one joined string of a field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.DbEntity
{

    public class Bill_districtScreening : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_districtScreening()
        {
            this.entityCus = new EntityCustom("Bill_districtScreening");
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
        /// <summary>
        /// Unlike the sibling entities, this class uses camel-case keys ('isContain', 'filterName',
        /// 'filterValue'). Getter and setter use the identical string. A DataTable load stores
        /// values under dc.ColumnName as it stands, so whether a loaded column matches depends on
        /// how EntityCustom compares names.
        /// </summary>
        public bool IsContain
        {
            set { this.entityCus["isContain"] = value; }
            get { return DataConvert.ToBoolean(this.entityCus["isContain"]); }
        }
        public string FilterName
        {
            set { this.entityCus["filterName"] = value; }
            get { return DataConvert.ToString(this.entityCus["filterName"]); }
        }
        public string FilterValue
        {
            set { this.entityCus["filterValue"] = value; }
            get { return DataConvert.ToString(this.entityCus["filterValue"]); }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 克隆方法，创建当前记录的一个副本
        /// </summary>
        public Bill_districtScreening Clone()
        {
            Bill_districtScreening clone = new Bill_districtScreening();
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// The null-or-empty guard runs first, so an empty list returns null before any
        /// EntityCustom is gathered. fieldName is not checked against this class's keys.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_districtScreening> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_districtScreening> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_districtScreening> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_districtScreening> entityList = new List<Bill_districtScreening>();
            Bill_districtScreening entity = null;

            // The loop count comes from dt.Rows.Count; a table with no rows skips the loop and
            // returns the empty list created above.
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
