/*
 * Wraps one row of the user_deliveryMapping table, which maps a shipping company to a code string
 * and a child type, as a typed entity over one EntityCustom store. Each property getter converts
 * the stored value through DataConvert, and each setter writes the raw value back under its column
 * key. The static helpers build a list of these mappings from a DataTable and pass a list's stores
 * to ValuesConnectUtil to join one field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    /// <summary>
    /// 物流公司与电子面单映射表
    /// </summary>
    public class User_deliveryMappings : BaseEntity
    {
        /// <summary>
        /// Holds all column values; the properties read and write only through it, and Clone
        /// replaces it.
        /// </summary>
        private EntityCustom entityCus;

        public User_deliveryMappings()
        {
            // Binds the store to the user_deliveryMapping table name; no values are set here.
            this.entityCus = new EntityCustom("user_deliveryMapping");
        }

        /// <summary>
        /// Shares the same store with BaseEntity code and with the static helpers below.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        /// 物流公司CompanyCode，BRMCHANNEL
        /// </summary>
        public string DeliveryCps
        {
            get
            {
                // Returned as stored; nothing in this class checks it against ShipCompanyId or
                // ShipCompanyName.
                return DataConvert.ToString(entityCus["deliveryCps"]);
            }
            set
            {
                entityCus["deliveryCps"] = value;
            }
        }

        /// <summary>
        /// 物流公司id
        /// </summary>
        public int ShipCompanyId
        {
            get
            {
                // Numeric company id, kept apart from the name in ShipCompanyName; the entity does
                // not keep the two in step.
                return DataConvert.ToInt(entityCus["shipCompanyId"]);
            }
            set
            {
                entityCus["shipCompanyId"] = value;
            }
        }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string ShipCompanyName
        {
            get
            {
                return DataConvert.ToString(entityCus["shipCompanyName"]);
            }
            set
            {
                entityCus["shipCompanyName"] = value;
            }
        }

        /// <summary>
        /// 快递子类型 (空或者空字符串：默认直营(POP);LHTJ:联和天际;SYJJ:顺丰京津;DYK:顺丰DYK;普通EMS:'common';经济powerfulEMS"powerful"；标准Standard:"standerd"；Express Next Day Delivery(次日达):"nextDay")
        /// </summary>
        public string ChildType
        {
            get
            {
                // Read as a string; an empty or null value is returned through
                // DataConvert.ToString with no mapping to any named type in this class.
                return DataConvert.ToString(entityCus["childType"]);
            }
            set
            {
                entityCus["childType"] = value;
            }
        }

        public User_deliveryMappings Clone()
        {
            User_deliveryMappings newEntity = new User_deliveryMappings();
            // The copy's store is whatever EntityCustom.Clone returns for this one, replacing the
            // blank store built by the constructor.
            newEntity.entityCus = this.entityCus.Clone();
            return newEntity;
        }

        /// <summary>
        /// 获得连接指定条件的符合条件的属性，返回连接好的字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">数据实体的列名,如果是顶部字段则就是列名，扩展字段，那么给的是内部的key-value的key</param>
        /// <param name="connectChar">连接符</param>
        /// <param name="wrapCharType">连接数据单边包裹的字符</param>
        /// <param name="trim">连接的值是否要去前后空格</param>
        public static string ConnectValuesWithChar(IList<User_deliveryMappings> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, so callers must handle null rather than an empty
            // string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Gathers each mapping's store in list order for ValuesConnectUtil, which works on
                // EntityCustom objects.
                IList<EntityCustom> tempLit = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    tempLit.Add(list[i].EntityCustom);
                }

                return ValuesConnectUtil.ConnectValuesWithChar(tempLit, fieldName, connectChar, wrapCharType, trim);
            }
        }
        /// <summary>
        /// 获得连接指定条件的符合条件的属性，返回连接好的字符串 (默认逗号连接)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">数据实体的列名,如果是顶部字段则就是列名，扩展字段，那么给的是内部的key-value的key</param>
        /// <param name="wrapCharType">连接数据单边包裹的字符</param>
        /// <param name="trim">连接的值是否要去前后空格</param>
        public static string ConnectValuesWithChar(IList<User_deliveryMappings> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Forwards to the overload above with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<User_deliveryMappings> TransDataTableToEntityList(DataTable dt)
        {
            IList<User_deliveryMappings> list = new List<User_deliveryMappings>();
            User_deliveryMappings tempEntity;
            // One mapping per row; a table with 2 rows gives 2 mappings, an empty table gives an
            // empty list, and a null table throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tempEntity = new User_deliveryMappings();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by its name, so columns that no property reads are kept
                    // in the store too.
                    tempEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tempEntity);
            }
            return list;
        }
    }
}
