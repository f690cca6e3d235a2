// Renrafen.ToolBox.DbEntity.Sys_sysProperty: entity of table sys_sysProperty, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 平台类目属性
    /// </summary>
    public class Sys_sysProperty : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_sysProperty()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_sysProperty");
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
        /// 属性:Allownull(获取/设置)
        /// </summary>
        public bool Allownull
        {
            get { return DataConvert.ToBoolean(entityCus["allownull"]); }
            set { entityCus["allownull"] = value; }
        }

        /// <summary>
        /// 属性:Issellpro(获取/设置)
        /// </summary>
        public bool Issellpro
        {
            get { return DataConvert.ToBoolean(entityCus["issellpro"]); }
            set { entityCus["issellpro"] = value; }
        }

        /// <summary>
        /// 属性:Keys(获取/设置)
        /// </summary>
        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }

        /// <summary>
        /// 属性:Levels(获取/设置)
        /// </summary>
        public int Levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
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
        /// 属性:Parentid(获取/设置)
        /// </summary>
        public int Parentid
        {
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// 属性:Parentname(获取/设置)
        /// </summary>
        public string Parentname
        {
            get { return DataConvert.ToString(entityCus["parentname"]); }
            set { entityCus["parentname"] = value; }
        }

        /// <summary>
        /// 属性:Parentpropertyvalue(获取/设置)
        /// </summary>
        public string Parentpropertyvalue
        {
            get { return DataConvert.ToString(entityCus["parentpropertyvalue"]); }
            set { entityCus["parentpropertyvalue"] = value; }
        }

        /// <summary>
        /// 属性:Parentprovalueid(获取/设置)
        /// </summary>
        public int Parentprovalueid
        {
            get { return DataConvert.ToInt(entityCus["parentprovalueid"]); }
            set { entityCus["parentprovalueid"] = value; }
        }

        /// <summary>
        /// 属性:Propertytype(获取/设置)
        /// </summary>
        public int Propertytype
        {
            get { return DataConvert.ToInt(entityCus["propertytype"]); }
            set { entityCus["propertytype"] = value; }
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
        /// 属性:Valuetype(获取/设置)
        /// </summary>
        public int Valuetype
        {
            get { return DataConvert.ToInt(entityCus["valuetype"]); }
            set { entityCus["valuetype"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_sysProperty Clone()
        {
            return new Sys_sysProperty() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_sysProperty> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_sysProperty> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysProperty> list = new List<Sys_sysProperty>();
            Sys_sysProperty temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_sysProperty();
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
        public static IList<Sys_sysProperty> TransDataRowToEntityList(DataTable dt, DataRow row)
        {
            return TransDataRowsToEntityList(dt, row == null ? new DataRow[0] : new DataRow[] { row });
        }

        /// <summary>
        /// DataRow[](数据行)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysProperty> TransDataRowsToEntityList(DataTable dt, DataRow[] rows)
        {
            IList<Sys_sysProperty> list = new List<Sys_sysProperty>();
            for (int i = 0; rows != null && i < rows.Length; i++)
            {
                Sys_sysProperty temp_entity = new Sys_sysProperty();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 属性值的类型（Valuetype 字段）：0 下拉，1 单选，2 文本
        /// </summary>
        public enum ValueTypeEnum
        {
            /// <summary>文本</summary>
            TextBoxValue = 2
        }

    }
}
