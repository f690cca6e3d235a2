/*
 * Holds one sender address record from bill_deliveryAddress: a shop id, a contact and sender name,
 * a province, city, district and street address, a zip code, phone numbers, a company name, a
 * default flag, a remark, an online key, a modify time and three custom fields. Every property is
 * a typed view over one EntityCustom store keyed by column name: getters convert the stored value
 * through DataConvert, and setters store the value as passed. The static helpers clone a record,
 * join one named field across a list through ValuesConnectUtil, and build a list of records from a
 * DataTable row by row. OrderParasViewEntity carries one of these as its DeliveryAddress.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_deliveryAddress : BaseEntity
    {
        /// <summary>
        /// Single store behind all properties, created for table "bill_deliveryAddress". Its keys
        /// are lower-case names such as "shopid" and "streetaddress", which must match the
        /// DataTable column names used by TransDataTableToEntityList.
        /// </summary>
        private EntityCustom entityCus;
        public Bill_deliveryAddress()
        {
            entityCus = new EntityCustom("bill_deliveryAddress");
        }


        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// 发货地址ID
        ///</summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 店铺Id
        ///</summary>
        public int Shopid
        {
            // The key is "shopid" in lower case, unlike the "shopId" key used by other entities in
            // this namespace.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        /// 联系人
        ///</summary>
        public string Contact
        {
            get { return DataConvert.ToString(entityCus["contact"]); }
            set { entityCus["contact"] = value; }
        }
        /// <summary>
        /// 省份
        ///</summary>
        public string Province
        {
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
        }
        /// <summary>
        /// 市
        ///</summary>
        public string City
        {
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
        }
        /// <summary>
        /// 地区
        ///</summary>
        public string District
        {
            get { return DataConvert.ToString(entityCus["district"]); }
            set { entityCus["district"] = value; }
        }
        /// <summary>
        /// 详细地址
        ///</summary>
        public string Streetaddress
        {
            get { return DataConvert.ToString(entityCus["streetaddress"]); }
            set { entityCus["streetaddress"] = value; }
        }
        /// <summary>
        /// 邮编
        ///</summary>
        public string Zip
        {
            get { return DataConvert.ToString(entityCus["zip"]); }
            set { entityCus["zip"] = value; }
        }
        /// <summary>
        /// 电话
        ///</summary>
        public string Telephone
        {
            // Telephone and Mobile are separate columns, so code that needs any phone number may
            // have to check both.
            get { return DataConvert.ToString(entityCus["telephone"]); }
            set { entityCus["telephone"] = value; }
        }
        /// <summary>
        /// 手机
        ///</summary>
        public string Mobile
        {
            get { return DataConvert.ToString(entityCus["mobile"]); }
            set { entityCus["mobile"] = value; }
        }
        /// <summary>
        /// 公司名称
        ///</summary>
        public string Companyname
        {
            get { return DataConvert.ToString(entityCus["companyname"]); }
            set { entityCus["companyname"] = value; }
        }
        /// <summary>
        /// 是否默认(0:非默认,1:默认)
        ///</summary>
        public bool Isdefault
        {
            // The summary describes the column as 0 or 1, but this property reads it through
            // DataConvert.ToBoolean, and the setter stores a bool rather than a number.
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }
        /// <summary>
        /// 备注
        ///</summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }
        /// <summary>
        /// 来自在线云平台地址
        ///</summary>
        public string Addressonlinekey
        {
            // Addressonlinekey is a plain string; this class puts no format on it.
            get { return DataConvert.ToString(entityCus["addressonlinekey"]); }
            set { entityCus["addressonlinekey"] = value; }
        }
        /// <summary>
        /// 修改时间
        ///</summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        /// <summary>
        /// 发件人姓名
        ///</summary>
        public string Deliveryname
        {
            // Deliveryname is a separate column from Contact, and neither one is filled from the
            // other here.
            get { return DataConvert.ToString(entityCus["deliveryname"]); }
            set { entityCus["deliveryname"] = value; }
        }
        /// <summary>
        /// 扩展字段1
        ///</summary>
        public string Custom1
        {
            // Custom1 to Custom3 are free string columns with no meaning fixed by this class.
            get { return DataConvert.ToString(entityCus["custom1"]); }
            set { entityCus["custom1"] = value; }
        }
        /// <summary>
        /// 扩展字段2
        ///</summary>
        public string Custom2
        {
            get { return DataConvert.ToString(entityCus["custom2"]); }
            set { entityCus["custom2"] = value; }
        }
        /// <summary>
        /// 扩展字段3 
        ///</summary>
        public string Custom3
        {
            get { return DataConvert.ToString(entityCus["custom3"]); }
            set { entityCus["custom3"] = value; }
        }
        #region 实体克隆
        public Bill_deliveryAddress Clone()
        {
            Bill_deliveryAddress newEntity = new Bill_deliveryAddress();
            // Gives the copy a store from entityCus.Clone() in place of the empty one its
            // constructor made, so editing the copy through its setters writes to that cloned
            // store.
            newEntity.entityCus = entityCus.Clone();
            return newEntity;
        }
        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // A null or empty list returns null, so for example joining "id" over zero
                // addresses gives null, not an empty string.
                return null;
            }

            IList<EntityCustom> w = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Hands each address's store to the shared helper in list order.
                w.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(w, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same join as above, with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        //DataTable转换成IList<T>
        public static IList<Bill_deliveryAddress> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            Bill_deliveryAddress t = null;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A new entity for each row keeps every list entry independent.
                t = new Bill_deliveryAddress();
                foreach (DataColumn column in dt.Columns)
                {
                    // Every column is passed to SetValue under its exact DataTable name, including
                    // columns no property reads. A table with no rows gives an empty list.
                    t.EntityCustom.SetValue(column.ColumnName, dt.Rows[j][column]);
                }
                list.Add(t);
            }
            return list;
        }
        #endregion
    }
}
