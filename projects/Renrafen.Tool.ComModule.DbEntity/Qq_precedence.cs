// Renrafen.Tool.ComModule.DbEntity.Qq_precedence: entity of table qq_precedence of a tool's item database, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 类目转换优先记录
    /// </summary>
    public partial class Qq_precedence : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Qq_precedence()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("qq_precedence");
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
        /// 属性:Syssortid(获取/设置)
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Qq_precedence> TransDataTableToEntityList(DataTable dt)
        {
            IList<Qq_precedence> list = new List<Qq_precedence>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Qq_precedence temp_entity = new Qq_precedence();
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
