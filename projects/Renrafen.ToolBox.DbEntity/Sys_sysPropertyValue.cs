// Renrafen.ToolBox.DbEntity.Sys_sysPropertyValue: entity of table sys_sysPropertyValue, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 平台类目属性值
    /// </summary>
    public class Sys_sysPropertyValue : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_sysPropertyValue()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_sysPropertyValue");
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
        /// 属性:Del(获取/设置)
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 属性:Haschildproperty(获取/设置)
        /// </summary>
        public bool Haschildproperty
        {
            get { return DataConvert.ToBoolean(entityCus["haschildproperty"]); }
            set { entityCus["haschildproperty"] = value; }
        }

        /// <summary>
        /// 属性:Name(获取/设置)
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// 属性:Propertyid(获取/设置)
        /// </summary>
        public int Propertyid
        {
            get { return DataConvert.ToInt(entityCus["propertyid"]); }
            set { entityCus["propertyid"] = value; }
        }

        /// <summary>
        /// 属性:Sortid(获取/设置)
        /// </summary>
        public int Sortid
        {
            get { return DataConvert.ToInt(entityCus["sortid"]); }
            set { entityCus["sortid"] = value; }
        }

        /// <summary>
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// 属性:Value(获取/设置)
        /// </summary>
        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_sysPropertyValue Clone()
        {
            return new Sys_sysPropertyValue() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_sysPropertyValue> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0) { return null; }

            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_sysPropertyValue> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysPropertyValue> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysPropertyValue> list = new List<Sys_sysPropertyValue>();
            Sys_sysPropertyValue temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_sysPropertyValue();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }

        /// <summary>
        /// DataRow(数据行)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysPropertyValue> TransDataRowToEntityList(DataTable dt, DataRow row)
        {
            return TransDataRowsToEntityList(dt, row == null ? new DataRow[0] : new DataRow[] { row });
        }

        /// <summary>
        /// DataRow[](数据行)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysPropertyValue> TransDataRowsToEntityList(DataTable dt, DataRow[] rows)
        {
            IList<Sys_sysPropertyValue> list = new List<Sys_sysPropertyValue>();
            for (int i = 0; rows != null && i < rows.Length; i++)
            {
                Sys_sysPropertyValue temp_entity = new Sys_sysPropertyValue();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion

    }
}
