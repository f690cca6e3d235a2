/*
 * Maps user_deliveryMapping rows. Each row pairs a cloud logistics company code with a local
 * shipping company id, name and express type. Properties read and write named slots of a private
 * EntityCustom and convert through DataConvert on read. TransDataTableToEntityList loads rows from
 * a DataTable, ConnectValuesWithChar joins one field over a list, and Clone copies an entity.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.OrderPrint.DbEntity
{
    /// <summary>
    /// 发货时物流公司报错情况非常多，这边对物流公司进行映射
    /// </summary>
    public class User_deliveryMapping : BaseEntity
    {
        /// <summary>
        /// The only storage behind the properties; Clone gives the copy entityCus.Clone() instead.
        /// </summary>
        private EntityCustom entityCus = null;

        #region 构造函数
        public User_deliveryMapping()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("user_deliveryMapping");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:自增id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:云物流公司代码(获取/设置)
        /// </summary>
        public string DeliveryCps
        {
            // The company code is kept as text, while ShipCompanyId below is an int.
            get { return DataConvert.ToString(entityCus["deliveryCps"]); }
            set { entityCus["deliveryCps"] = value; }
        }

        /// <summary>
        /// 属性:物流公司编号(获取/设置)
        /// </summary>
        public int ShipCompanyId
        {
            get { return DataConvert.ToInt(entityCus["shipCompanyId"]); }
            set { entityCus["shipCompanyId"] = value; }
        }

        /// <summary>
        /// 属性:物流公司名称(获取/设置)
        /// </summary>
        public string ShipCompanyName
        {
            get { return DataConvert.ToString(entityCus["shipCompanyName"]); }
            set { entityCus["shipCompanyName"] = value; }
        }

        /// <summary>
        /// 属性:快递类型(获取/设置)
        /// </summary>
        public string ChildType
        {
            // ChildType is a free string; nothing here checks it against a set of allowed values.
            get { return DataConvert.ToString(entityCus["childType"]); }
            set { entityCus["childType"] = value; }
        }
        #endregion


        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new User_deliveryMapping Clone()
        {
            // Hides BaseEntity.Clone with new, so only User_deliveryMapping-typed calls get this
            // copy.
            return new User_deliveryMapping() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<User_deliveryMapping> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list, not an empty string.
            if (list == null || list.Count <= 0) { return null; }

            // Unwraps each mapping to its store, in list order, for ValuesConnectUtil.
            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<User_deliveryMapping> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated form of the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<User_deliveryMapping> TransDataTableToEntityList(DataTable dt)
        {
            // A table with no rows yields an empty list; a null table throws on dt.Rows.
            IList<User_deliveryMapping> list = new List<User_deliveryMapping>();
            User_deliveryMapping temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new User_deliveryMapping();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    // Columns are copied under their own names, so a column named shipCompanyId
                    // fills the slot that ShipCompanyId reads.
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion
    }
}
