/*
 * Wraps one row of a "Bill_districtScreening" record as typed properties over a single
 * EntityCustom. Each getter converts the stored object through DataConvert, while each setter
 * stores the raw value. TransDataTableToEntityList fills new entities column by column, and
 * ConnectValuesWithChar hands the records of a list to ValuesConnectUtil to join one field's
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.DbEntity {
    /// <summary>
    /// Keys here are camel case ("isContain", "filterName", "filterValue"), unlike the
    /// all-lowercase keys of the other entities. A loaded DataTable feeds these properties only
    /// when its column names correspond to these keys.
    /// </summary>
    public class Bill_districtScreening : BaseEntity {

        private EntityCustom entityCus;

        public Bill_districtScreening() {
            this.entityCus = new EntityCustom("Bill_districtScreening");
        }

        public override EntityCustom EntityCustom {
            get {
                return this.entityCus;
            }
        }

        public int Id {
            get {
                return DataConvert.ToInt(this.entityCus["id"]);
            }
            set {
                this.entityCus["id"] = value;
            }
        }
        /// <summary>
        /// The stored value is converted through DataConvert.ToBoolean on each read, so whatever
        /// type the table column held is turned into a bool here.
        /// </summary>
        public bool IsContain {
            get {
                return DataConvert.ToBoolean(this.entityCus["isContain"]);
            }
            set {
                this.entityCus["isContain"] = value;
            }
        }
        public string FilterName {
            get {
                return DataConvert.ToString(this.entityCus["filterName"]);
            }
            set {
                this.entityCus["filterName"] = value;
            }
        }
        public string FilterValue {
            get {
                return DataConvert.ToString(this.entityCus["filterValue"]);
            }
            set {
                this.entityCus["filterValue"] = value;
            }
        }

        /// <summary>
        /// Swaps in a cloned record instead of sharing this entity's EntityCustom reference.
        /// </summary>
        public Bill_districtScreening Clone() {
            Bill_districtScreening result = new Bill_districtScreening();
            result.entityCus = this.entityCus.Clone();
            return result;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it gathers each item's record in list
        /// order and delegates the join.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_districtScreening> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
            if (list == null || list.Count <= 0) {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++) {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Comma-separated form of the overload above.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_districtScreening> list, string fieldName, WrapCharType wrapCharType, bool trim) {
            return Bill_districtScreening.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one entity per row, so three rows give three entities. An empty table returns an
        /// empty list, and a null dt throws on dt.Rows.
        /// </summary>
        public static IList<Bill_districtScreening> TransDataTableToEntityList(DataTable dt) {
            IList<Bill_districtScreening> entityList = new List<Bill_districtScreening>();
            Bill_districtScreening entity = null;
            for (int i = 0; i < dt.Rows.Count; i++) {
                entity = new Bill_districtScreening();
                foreach (DataColumn column in dt.Columns) {
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
    }
}
