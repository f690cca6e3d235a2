/*
 * Keeps one shop-default row (shop id, shop name, a delivery address id, people info, remark and
 * modify time) in an EntityCustom store behind typed properties. Getters convert the stored object
 * with DataConvert, and setters store values unchanged. TransDataTableToEntityList builds one
 * instance per DataTable row, Clone copies an instance through its store, and
 * ConnectValuesWithChar joins one field across a list using ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    ///实体类Sys_ShopDefault 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>	
    public class Sys_ShopDefault : BaseEntity
    {
        /// <summary>
        /// All seven properties share this one store; the class keeps no other state.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_ShopDefault()
        {
            // Named "sys_ShopDefault" at construction so the store exists before any property is
            // used.
            this.entityCus = new EntityCustom("sys_ShopDefault");
        }

        #region 类对象自定义方法/属性

        /// <summary>
        /// 实体类内部属性
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #endregion
        /// <summary>
        ///systemId
        /// </summary>
        public Int32 Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        ///shopId
        /// </summary>
        public Int32 Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        ///shopName
        /// </summary>
        public string Shopname
        {
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }
        /// <summary>
        ///deliveryAddressId
        /// </summary>
        public Int32 deliveryAddressId
        {
            // Unlike every other key in this class, this one keeps mixed case,
            // "deliveryAddressId", and the property name starts with a lowercase letter. The
            // getter and setter use the same string, so they stay paired.
            get { return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
            set { entityCus["deliveryAddressId"] = value; }
        }
        /// <summary>
        ///peopleInfo
        /// </summary>
        public string Peopleinfo
        {
            get { return DataConvert.ToString(entityCus["peopleinfo"]); }
            set { entityCus["peopleinfo"] = value; }
        }
        /// <summary>
        /// remark
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }
        /// <summary>
        /// modifyTime
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        #region 类对象方法

        // 克隆赋值
        public Sys_ShopDefault Clone()
        {
            Sys_ShopDefault entity = new Sys_ShopDefault();
            // Replaces the store built by the new instance's constructor with a clone of this
            // instance's store.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        // 将对象集合按某个属性拼接成字符串,用指定字符分割
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list, so the comma overload below also returns null
            // in that case.
            if (list == null || list.Count <= 0) return null;
            IList<EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }
        // 将对象集合按某个属性拼接成字符串,逗号分割
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above, with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// The row count decides the list length: zero rows yields an empty list, and each row gets
        /// its own new entity.
        /// </summary>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_ShopDefault> list = new List<Sys_ShopDefault>();
            Sys_ShopDefault entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_ShopDefault();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Column names are used as keys exactly as the DataTable reports them, and a
                    // null cell is copied as DBNull.Value.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }

        #endregion

    }
}
