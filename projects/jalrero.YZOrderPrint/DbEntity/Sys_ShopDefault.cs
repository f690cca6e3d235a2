/*
 * Represents a "sys_ShopDefault" row as typed properties backed by one EntityCustom. Setters store
 * the raw values, and getters convert them through DataConvert on each read.
 * TransDataTableToEntityList fills fresh entities from DataTable rows by column name.
 * ConnectValuesWithChar collects the records of a list in order and lets ValuesConnectUtil join
 * one field's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.DbEntity {
    /// <summary>
    /// Property keys are lowercase except "deliveryAddressId". Table columns must correspond to
    /// these keys for the getters to return loaded values.
    /// </summary>
    public class Sys_ShopDefault : BaseEntity {

        private EntityCustom entityCus;

        public Sys_ShopDefault() {
            this.entityCus = new EntityCustom("sys_ShopDefault");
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
        public int Shopid {
            get {
                return DataConvert.ToInt(this.entityCus["shopid"]);
            }
            set {
                this.entityCus["shopid"] = value;
            }
        }
        public string Shopname {
            get {
                return DataConvert.ToString(this.entityCus["shopname"]);
            }
            set {
                this.entityCus["shopname"] = value;
            }
        }
        /// <summary>
        /// Unlike its siblings, this property's name starts in lowercase, so callers must write it
        /// exactly as deliveryAddressId.
        /// </summary>
        public int deliveryAddressId {
            get {
                return DataConvert.ToInt(this.entityCus["deliveryAddressId"]);
            }
            set {
                this.entityCus["deliveryAddressId"] = value;
            }
        }
        public string Peopleinfo {
            get {
                return DataConvert.ToString(this.entityCus["peopleinfo"]);
            }
            set {
                this.entityCus["peopleinfo"] = value;
            }
        }
        public string Remark {
            get {
                return DataConvert.ToString(this.entityCus["remark"]);
            }
            set {
                this.entityCus["remark"] = value;
            }
        }
        /// <summary>
        /// Read through DataConvert.ToDateTime, so the stored object is converted on every access
        /// rather than kept as a DateTime.
        /// </summary>
        public DateTime Modifytime {
            get {
                return DataConvert.ToDateTime(this.entityCus["modifytime"]);
            }
            set {
                this.entityCus["modifytime"] = value;
            }
        }

        /// <summary>
        /// The copy receives entityCus.Clone() in place of the record its own constructor made, so
        /// the two instances never hold the same EntityCustom reference.
        /// </summary>
        public Sys_ShopDefault Clone() {
            Sys_ShopDefault result = new Sys_ShopDefault();
            result.entityCus = this.entityCus.Clone();
            return result;
        }

        /// <summary>
        /// A null or empty list returns null, not an empty string. Otherwise each record is
        /// gathered in list order and the join is delegated.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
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
        /// Same as the overload above with a comma separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType, bool trim) {
            return Sys_ShopDefault.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Creates one entity per row and copies every column under its ColumnName. An empty table
        /// yields an empty list, and a null dt throws when Rows is read.
        /// </summary>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt) {
            IList<Sys_ShopDefault> entityList = new List<Sys_ShopDefault>();
            Sys_ShopDefault entity = null;
            for (int i = 0; i < dt.Rows.Count; i++) {
                entity = new Sys_ShopDefault();
                foreach (DataColumn column in dt.Columns) {
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
    }
}
