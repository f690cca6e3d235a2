/*
 * Maps one record onto a typed object whose properties all read and write one keyed value store,
 * entityCus, so a value set through a property is the same one later seen through EntityCustom.
 * The static helpers work on whole lists: one builds a fresh entity per DataTable row by copying
 * every column into its store, the other gathers each entity's store and hands them to
 * ValuesConnectUtil to join one field into a string. Clone yields a second entity holding the
 * result of cloning this one's store.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_ShopDefault : BaseEntity
    {
        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
            set { this.entityCus["shopid"] = value; }
        }

        public string Shopname
        {
            get { return DataConvert.ToString(this.entityCus["shopname"]); }
            set { this.entityCus["shopname"] = value; }
        }

        /// <summary>
        /// The store key keeps the property's lower-case first letter, and
        /// TransDataTableToEntityList stores each column under its own name, so this property sees
        /// a column named deliveryAddressId.
        /// </summary>
        public int deliveryAddressId
        {
            get { return DataConvert.ToInt(this.entityCus["deliveryAddressId"]); }
            set { this.entityCus["deliveryAddressId"] = value; }
        }

        public string Peopleinfo
        {
            get { return DataConvert.ToString(this.entityCus["peopleinfo"]); }
            set { this.entityCus["peopleinfo"] = value; }
        }

        public string Remark
        {
            get { return DataConvert.ToString(this.entityCus["remark"]); }
            set { this.entityCus["remark"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// Backing store behind every property; the EntityCustom override returns this same object,
        /// not a copy, so writes made through it show up in the properties.
        /// </summary>
        private EntityCustom entityCus;
        public Sys_ShopDefault()
        {
            entityCus = new EntityCustom("sys_ShopDefault");
        }


        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public Sys_ShopDefault Clone()
        {
            // The constructor gives the new entity a store of its own, which is replaced on the
            // next line by the clone of this entity's store.
            Sys_ShopDefault entity = new Sys_ShopDefault();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 链接集合中某字段成字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName"></param>
        /// <param name="connectChar"></param>
        /// <param name="wrapCharType"></param>
        /// <param name="trim"></param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null rather than an empty string, so callers must check
            // the result before using it.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // The stores are passed on in the list's order, one per entity; three entities give a
            // list of three stores.
            IList<EntityCustom> customList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                customList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(customList, fieldName, connectChar, wrapCharType, trim);
        }


        /// <summary>
        /// 链接集合中某字段成字符串，连接符默认是','
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName"></param>
        /// <param name="wrapCharType"></param>
        /// <param name="trim"></param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Forwards with ',' as separator, so this overload keeps the same null-on-empty rule
            // as the full one.
            return Sys_ShopDefault.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable中的内容复制到实体对象中(DataTable的字段名必须与实体对象的字段名相同)，以列表形式返回
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_ShopDefault> list = new List<Sys_ShopDefault>();
            Sys_ShopDefault entity = null;
            // A table with zero rows gives an empty list, not null; a null dt throws
            // NullReferenceException when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_ShopDefault();
                foreach (DataColumn col in dt.Columns)
                {
                    // Every column is copied, whether or not a property reads its key; two rows of
                    // three columns make two entities and six SetValue calls.
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
