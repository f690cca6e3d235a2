/*
 * Models one address record belonging to a shop: contact, province, city, district, street, zip,
 * phone numbers, company, default flag, remark, an online key and three spare custom fields. All
 * values live in one keyed EntityCustom store. Getters convert what is stored with DataConvert on
 * every read, and setters put the raw value back. TransDataTableToEntityList builds these records
 * from query rows, ConnectValuesWithChar joins one field across a list through ValuesConnectUtil,
 * and Clone makes a copy backed by entityCus.Clone().
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_deliveryAddress : BaseEntity    
    {
        #region Members

        /// <summary>
        /// Single store behind every property. It is set in the constructor and swapped only by
        /// Clone.
        /// </summary>
        EntityCustom entityCus;
        public Bill_deliveryAddress()
        {
            entityCus = new EntityCustom("bill_deliveryAddress");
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
        /// get or set shopid.
        /// </summary>
        public int Shopid
        {
            // Links the address to a shop by an int id; nothing in this class checks that the shop
            // exists.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        /// get or set contact.<br />
        /// 联系人
        /// </summary>
        public string Contact
        {
            get { return DataConvert.ToString(entityCus["contact"]); }
            set { entityCus["contact"] = value; }
        }
        /// <summary>
        /// get or set province.<br />
        /// 省
        /// </summary>
        public string Province
        {
            // Province, City and District are held as separate strings. Building a full address
            // line from them and Streetaddress is left to callers.
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
        }
        /// <summary>
        /// get or set city.<br />
        /// 市
        /// </summary>
        public string City
        {
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
        }
        /// <summary>
        /// get or set district.<br />
        /// 区
        /// </summary>
        public string District
        {
            get { return DataConvert.ToString(entityCus["district"]); }
            set { entityCus["district"] = value; }
        }
        /// <summary>
        /// get or set streetaddress.<br />
        /// 详细地址
        /// </summary>
        public string Streetaddress
        {
            get { return DataConvert.ToString(entityCus["streetaddress"]); }
            set { entityCus["streetaddress"] = value; }
        }
        /// <summary>
        /// get or set zip.<br />
        /// 邮编
        /// </summary>
        public string Zip
        {
            // Zip, Telephone and Mobile are typed as strings rather than numbers, so the setter
            // stores digits with any leading zeros as given.
            get { return DataConvert.ToString(entityCus["zip"]); }
            set { entityCus["zip"] = value; }
        }
        /// <summary>
        /// get or set telephone.<br />
        /// 固话
        /// </summary>
        public string Telephone
        {
            get { return DataConvert.ToString(entityCus["telephone"]); }
            set { entityCus["telephone"] = value; }
        }
        /// <summary>
        /// get or set mobile.<br />
        /// 手机
        /// </summary>
        public string Mobile
        {
            get { return DataConvert.ToString(entityCus["mobile"]); }
            set { entityCus["mobile"] = value; }
        }
        /// <summary>
        /// get or set companyname.<br />
        /// 公司名称
        /// </summary>
        public string Companyname
        {
            get { return DataConvert.ToString(entityCus["companyname"]); }
            set { entityCus["companyname"] = value; }
        }
        /// <summary>
        /// get or set isdefault.
        /// </summary>
        public bool Isdefault
        {
            // Only a flag on this one record; this class does nothing to keep a single default per
            // shop.
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }
        /// <summary>
        /// get or set remark.<br />
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }
        /// <summary>
        /// get or set addressonlinekey.
        /// </summary>
        public string Addressonlinekey
        {
            // The online key is held as a string and read and written as stored, with no parsing
            // here.
            get { return DataConvert.ToString(entityCus["addressonlinekey"]); }
            set { entityCus["addressonlinekey"] = value; }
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
        /// get or set deliveryname.
        /// </summary>
        public string Deliveryname
        {
            get { return DataConvert.ToString(entityCus["deliveryname"]); }
            set { entityCus["deliveryname"] = value; }
        }
        /// <summary>
        /// get or set custom1.
        /// </summary>
        public string Custom1
        {
            // Custom1, Custom2 and Custom3 are plain strings with no fixed meaning in this class.
            get { return DataConvert.ToString(entityCus["custom1"]); }
            set { entityCus["custom1"] = value; }
        }
        /// <summary>
        /// get or set custom2.
        /// </summary>
        public string Custom2
        {
            get { return DataConvert.ToString(entityCus["custom2"]); }
            set { entityCus["custom2"] = value; }
        }
        /// <summary>
        /// get or set custom3.
        /// </summary>
        public string Custom3
        {
            get { return DataConvert.ToString(entityCus["custom3"]); }
            set { entityCus["custom3"] = value; }
        }

        /// <summary>
        /// The copy's constructor-made store is thrown away and replaced with entityCus.Clone().
        /// </summary>
        public Bill_deliveryAddress Clone()
        {
            Bill_deliveryAddress bill_deliveryAddress = new Bill_deliveryAddress();
            bill_deliveryAddress.entityCus = entityCus.Clone();
            return bill_deliveryAddress;
        }

        /// <summary>
        /// A null or empty list yields null. Otherwise the stores are passed on in list order, and
        /// a null element throws NullReferenceException when its EntityCustom is read.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above, with ',' fixed as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Each row becomes a new address with every column copied over by name. For example, a
        /// result of 3 rows by 19 columns gives 3 entities and 57 SetValue calls. Zero rows return
        /// an empty list, and a null dt throws on dt.Rows.
        /// </summary>
        public static IList<Bill_deliveryAddress> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_deliveryAddress> entityList = new List<Bill_deliveryAddress>();
            Bill_deliveryAddress entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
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
