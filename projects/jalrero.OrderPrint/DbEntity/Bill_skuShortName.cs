/*
 * Maps one row of the Bill_skuShortName table, which links a shop's SKU, merchant code and online
 * key to a short display name and a weight. Each property reads or writes one slot of a private
 * EntityCustom, and DataConvert converts the value on read. TransDataTableToEntityList turns
 * DataTable rows into entities, and ConnectValuesWithChar joins one field over a list into one
 * string. Clone returns a new entity built on a copied store.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.OrderPrint.DbEntity
{
    /// <summary>
    /// SKU简称(实体类)
    /// </summary>
    public class Bill_skuShortName : BaseEntity
    {
        /// <summary>
        /// The only storage behind the properties; Clone sets the copy's field to entityCus.Clone()
        /// instead of this instance.
        /// </summary>
        private EntityCustom entityCus = null;

        #region 构造函数
        public Bill_skuShortName()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("Bill_skuShortName");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:自增ID(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:店铺ID(获取/设置)
        /// </summary>
        public int ShopId
        {
            // ShopId is the only numeric key here; the SKU id, code and online key below are all
            // kept as strings.
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// 属性:商家编码(获取/设置)
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// 属性:子商品SKU唯一编码(获取/设置)
        /// </summary>
        public string SkuId
        {
            get { return DataConvert.ToString(entityCus["skuId"]); }
            set { entityCus["skuId"] = value; }
        }

        /// <summary>
        /// 属性:Onlinekey(获取/设置)
        /// </summary>
        public string OnlineKey
        {
            get { return DataConvert.ToString(entityCus["onlineKey"]); }
            set { entityCus["onlineKey"] = value; }
        }

        /// <summary>
        /// 属性:商品名称(获取/设置)
        /// </summary>
        public string Itemname
        {
            // This key, itemname, is all lower case, while neighbouring keys such as itemSpecName
            // are camelCase. A loaded column reaches a property only when its name matches that
            // key.
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { entityCus["itemname"] = value; }
        }

        /// <summary>
        /// 属性:商品属性(获取/设置)
        /// </summary>
        public string ItemSpecName
        {
            get { return DataConvert.ToString(entityCus["itemSpecName"]); }
            set { entityCus["itemSpecName"] = value; }
        }

        /// <summary>
        /// 属性:Sku简称(获取/设置)
        /// </summary>
        public string ItemShortName
        {
            // The short name is stored as given; no fallback to Itemname happens here.
            get { return DataConvert.ToString(entityCus["itemShortName"]); }
            set { entityCus["itemShortName"] = value; }
        }

        /// <summary>
        /// 属性:商品重量(获取/设置)
        /// </summary>
        public string Weight
        {
            // Weight is text, so the caller must parse it for any numeric use.
            get { return DataConvert.ToString(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        /// <summary>
        /// 属性:修改时间(获取/设置)
        /// </summary>
        public DateTime ModifyTime
        {
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
        }
        #endregion


        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Bill_skuShortName Clone()
        {
            // Hides BaseEntity.Clone via new, so calling Clone through a BaseEntity reference does
            // not reach this method.
            return new Bill_skuShortName() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_skuShortName> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input gives null, so check the result before using it as a string.
            if (list == null || list.Count <= 0) { return null; }

            // Collects each entity's store in list order to hand to ValuesConnectUtil.
            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_skuShortName> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator and forwards the rest unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Bill_skuShortName> TransDataTableToEntityList(DataTable dt)
        {
            // Zero rows give an empty list rather than null.
            IList<Bill_skuShortName> list = new List<Bill_skuShortName>();
            Bill_skuShortName temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Bill_skuShortName();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    // Copies every column under its column name; for example, a column named
                    // itemShortName fills the slot that ItemShortName reads.
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion
    }
}
