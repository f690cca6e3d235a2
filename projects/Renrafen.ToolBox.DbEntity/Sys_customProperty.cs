// Renrafen.ToolBox.DbEntity.Sys_customProperty: entity of table sys_customProperty, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 自定义属性
    /// </summary>
    public class Sys_customProperty : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_customProperty()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_customProperty");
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
        /// 属性:Customproperty(获取/设置)
        /// </summary>
        public string Customproperty
        {
            get { return DataConvert.ToString(entityCus["customProperty"]); }
            set { entityCus["customProperty"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_customProperty Clone()
        {
            return new Sys_customProperty() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_customProperty> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_customProperty> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_customProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_customProperty> list = new List<Sys_customProperty>();
            Sys_customProperty temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_customProperty();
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
