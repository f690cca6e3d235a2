/*
 * Wraps a bill_exportField record that describes one field: its display name, its code, whether it
 * can be exported, a sort index and a modify time. Values live in one EntityCustom, and the typed
 * properties convert them on read. The static members map DataTable rows into these objects and
 * join a chosen field across a list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.DbEntity
{

    public class Bill_exportField : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_exportField()
        {
            this.entityCus = new EntityCustom("bill_exportField");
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
        public string Fieldname
        {
            set { this.entityCus["fieldname"] = value; }
            get { return DataConvert.ToString(this.entityCus["fieldname"]); }
        }
        public string Fieldcode
        {
            set { this.entityCus["fieldcode"] = value; }
            get { return DataConvert.ToString(this.entityCus["fieldcode"]); }
        }
        /// <summary>
        /// The setter stores whatever bool it is given. Reading goes through DataConvert.ToBoolean,
        /// so a value loaded from a DataTable column is passed through that conversion rather than
        /// cast.
        /// </summary>
        public bool Canexport
        {
            set { this.entityCus["canexport"] = value; }
            get { return DataConvert.ToBoolean(this.entityCus["canexport"]); }
        }
        /// <summary>
        /// Only stored and returned; no method in this class sorts by it, so any ordering is left
        /// to the caller.
        /// </summary>
        public int Sortindex
        {
            set { this.entityCus["sortindex"] = value; }
            get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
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
        public Bill_exportField Clone()
        {
            Bill_exportField clone = new Bill_exportField();
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// Unwraps each item before delegating, because ValuesConnectUtil takes EntityCustom lists,
        /// not this type. The index loop keeps the original order.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Every DataColumn of each row is copied, so extra columns travel along in the
        /// EntityCustom even though no property exposes them.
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
