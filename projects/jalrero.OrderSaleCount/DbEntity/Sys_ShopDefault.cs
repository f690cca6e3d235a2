// Sys_ShopDefault of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Sys_ShopDefault.cs (the same class of another order tool) and fitted to this tool.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 商家默认发货地址
    /// </summary>
    public class Sys_ShopDefault : BaseEntity
    {
        /// <summary>
        /// The only store for this record's values, keyed by column name to match
        /// "sys_ShopDefault".
        /// </summary>
        private EntityCustom entityCus = null;

        #region 构造函数
        /// <summary>
        /// Binds the record to the "sys_ShopDefault" table.
        /// </summary>
        public Sys_ShopDefault()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_ShopDefault");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:店铺异构id(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 属性:店铺Name(获取/设置)
        /// </summary>
        public string Shopname
        {
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }

        /// <summary>
        /// 属性:默认发货地址Id(获取/设置)
        /// </summary>
        public int deliveryAddressId 
        {
            // Holds an address id, not the address itself. The column key is "deliveryAddressId".
            get { return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
            set { entityCus["deliveryAddressId"] = value; }
        }

        /// <summary>
        /// 属性:默认发货人(获取/设置)
        /// </summary>
        public string Peopleinfo
        {
            get { return DataConvert.ToString(entityCus["peopleinfo"]); }
            set { entityCus["peopleinfo"] = value; }
        }

        /// <summary>
        /// 属性:备注(获取/设置)
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// 属性:修改时间(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion


        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_ShopDefault Clone()
        {
            // The copy takes entityCus.Clone's result in place of its own store.
            return new Sys_ShopDefault() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string.
            if (list == null || list.Count <= 0) { return null; }

            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Same as the overload above, with a comma as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_ShopDefault> list = new List<Sys_ShopDefault>();
            Sys_ShopDefault temp_entity = null;
            // No rows give an empty list. A null dt throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_ShopDefault();
                // Columns are stored by name and must match the property keys to be readable.
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion
    }
}
