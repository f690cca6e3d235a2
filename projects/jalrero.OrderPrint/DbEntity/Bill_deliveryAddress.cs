/*
 * Models one delivery address record for a shop in a single EntityCustom created for
 * bill_deliveryAddress. The record holds a contact, the region parts, street, zip, phone numbers,
 * company, a default flag, a remark, an online key, a delivery name and three spare text fields.
 * Each property is a thin accessor that writes the raw value under a lowercase key and reads it
 * back through DataConvert, so the typed view and the EntityCustom hold the same data.
 * TransDataTableToEntityList builds lists of addresses from DataTable rows, and
 * ConnectValuesWithChar flattens a chosen field across such a list into one delimited string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.DbEntity
{

    public class Bill_deliveryAddress : BaseEntity
    {
        /// <summary>
        /// Sole store for this address's values. It is not readonly because Clone replaces it on
        /// the copy after construction.
        /// </summary>
        EntityCustom entityCus;
        public Bill_deliveryAddress()
        {
            this.entityCus = new EntityCustom("bill_deliveryAddress");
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
        /// Links the address to a shop by its numeric id; this class does not check that the shop
        /// exists.
        /// </summary>
        public int Shopid
        {
            set { this.entityCus["shopid"] = value; }
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
        }
        public string Contact
        {
            set { this.entityCus["contact"] = value; }
            get { return DataConvert.ToString(this.entityCus["contact"]); }
        }
        /// <summary>
        /// Province, City, District and Streetaddress are separate string slots, and no method in
        /// this class joins them into a full address.
        /// </summary>
        public string Province
        {
            set { this.entityCus["province"] = value; }
            get { return DataConvert.ToString(this.entityCus["province"]); }
        }
        public string City
        {
            set { this.entityCus["city"] = value; }
            get { return DataConvert.ToString(this.entityCus["city"]); }
        }
        public string District
        {
            set { this.entityCus["district"] = value; }
            get { return DataConvert.ToString(this.entityCus["district"]); }
        }
        public string Streetaddress
        {
            set { this.entityCus["streetaddress"] = value; }
            get { return DataConvert.ToString(this.entityCus["streetaddress"]); }
        }
        public string Zip
        {
            set { this.entityCus["zip"] = value; }
            get { return DataConvert.ToString(this.entityCus["zip"]); }
        }
        public string Telephone
        {
            set { this.entityCus["telephone"] = value; }
            get { return DataConvert.ToString(this.entityCus["telephone"]); }
        }
        public string Mobile
        {
            set { this.entityCus["mobile"] = value; }
            get { return DataConvert.ToString(this.entityCus["mobile"]); }
        }
        public string Companyname
        {
            set { this.entityCus["companyname"] = value; }
            get { return DataConvert.ToString(this.entityCus["companyname"]); }
        }
        /// <summary>
        /// The key is 'isdefault', the same one Bill_appraiseTemplate.IsDefault uses, although the
        /// property names differ in case.
        /// </summary>
        public bool Isdefault
        {
            set { this.entityCus["isdefault"] = value; }
            get { return DataConvert.ToBoolean(this.entityCus["isdefault"]); }
        }
        public string Remark
        {
            set { this.entityCus["remark"] = value; }
            get { return DataConvert.ToString(this.entityCus["remark"]); }
        }
        public string Addressonlinekey
        {
            set { this.entityCus["addressonlinekey"] = value; }
            get { return DataConvert.ToString(this.entityCus["addressonlinekey"]); }
        }
        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
        public string Deliveryname
        {
            set { this.entityCus["deliveryname"] = value; }
            get { return DataConvert.ToString(this.entityCus["deliveryname"]); }
        }
        /// <summary>
        /// Custom1 to Custom3 are free string slots; this class gives them no meaning beyond their
        /// keys 'custom1' to 'custom3'.
        /// </summary>
        public string Custom1
        {
            set { this.entityCus["custom1"] = value; }
            get { return DataConvert.ToString(this.entityCus["custom1"]); }
        }
        public string Custom2
        {
            set { this.entityCus["custom2"] = value; }
            get { return DataConvert.ToString(this.entityCus["custom2"]); }
        }
        public string Custom3
        {
            set { this.entityCus["custom3"] = value; }
            get { return DataConvert.ToString(this.entityCus["custom3"]); }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 克隆方法，创建当前记录的一个副本
        /// </summary>
        public Bill_deliveryAddress Clone()
        {
            Bill_deliveryAddress clone = new Bill_deliveryAddress();
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// Worked case: a list of two addresses with fieldName 'city' hands ValuesConnectUtil two
        /// EntityCustom objects, first item first. The exact output text, wrapping and trimming are
        /// decided there, not here.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// dt must not be null, because dt.Rows is read without a check and a null reference throws
        /// NullReferenceException. A table of 3 rows and 20 columns yields 3 addresses after 60
        /// SetValue calls.
        /// </summary>
        public static IList<Bill_deliveryAddress> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_deliveryAddress> entityList = new List<Bill_deliveryAddress>();
            Bill_deliveryAddress entity = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new object is needed for each row; reusing one would make every list entry
                // refer to the same record.
                entity = new Bill_deliveryAddress();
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
