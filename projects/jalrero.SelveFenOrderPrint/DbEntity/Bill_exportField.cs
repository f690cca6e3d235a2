/*
 * Wraps one bill_exportField row (field name and code, whether it can be exported, sort index,
 * modify time) as typed properties over a private EntityCustom keyed by column name.
 * TransDataTableToEntityList turns a DataTable into a list in row order, ConnectValuesWithChar
 * joins one field across such a list, and Clone gives a copy built from EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public partial class Bill_exportField : BaseEntity
    {
        /// <summary>
        /// Every property reads and writes this store by key, so it is the only state that Clone
        /// needs to carry over.
        /// </summary>
        private EntityCustom entityCus = null;

        public Bill_exportField()
        {
            entityCus = new EntityCustom("bill_exportField");
        }

        override public EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Fieldname
        {
            get { return DataConvert.ToString(entityCus["fieldname"]); }
            set { this.entityCus["fieldname"] = value; }
        }

        public string Fieldcode
        {
            get { return DataConvert.ToString(entityCus["fieldcode"]); }
            set { this.entityCus["fieldcode"] = value; }
        }

        /// <summary>
        /// The flag is stored as the bool given, but is read through DataConvert.ToBoolean, so a
        /// numeric or string value set by a DataTable load comes back as bool.
        /// </summary>
        public bool Canexport
        {
            get { return DataConvert.ToBoolean(entityCus["canexport"]); }
            set { this.entityCus["canexport"] = value; }
        }


        /// <summary>
        /// The sort index is kept as a plain int, and nothing here orders lists by it.
        /// </summary>
        public int Sortindex
        {
            get { return DataConvert.ToInt(entityCus["sortindex"]); }
            set { this.entityCus["sortindex"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public Bill_exportField Clone()
        {
            Bill_exportField entity = new Bill_exportField();
            // The copy keeps its own reference to the cloned store, not this entity's.
            entity.entityCus = entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list before anything is unwrapped.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> listCus = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listCus.Add(list[i].EntityCustom);
            }

            // The field name is passed through as given, so it must be a key present in the
            // stores.
            return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_exportField> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_exportField> list = new List<Bill_exportField>();
            Bill_exportField entity = null;
            // With zero rows the loop is skipped and an empty list comes back, while a null table
            // throws.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_exportField();
                // 将列值设置到实体中
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies all columns, not just those with properties, under their column
                    // names.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
