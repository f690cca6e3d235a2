// Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity: entity of table sp_foodSecurity of a tool's item database, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 食品安全信息
    /// </summary>
    public partial class Sp_foodSecurity : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_foodSecurity()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_foodSecurity");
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
        /// 属性:Itemid(获取/设置)
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_foodSecurity> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_foodSecurity> list = new List<Sp_foodSecurity>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_foodSecurity temp_entity = new Sp_foodSecurity();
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
