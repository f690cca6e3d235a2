// Renrafen.Tool.ComModule.DbEntity.Sp_sysSort: entity of table sp_sysSort of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品所在的平台类目
    /// </summary>
    public partial class Sp_sysSort : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_sysSort()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_sysSort");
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

        /// <summary>
        /// 属性:Syssortid(获取/设置)
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        /// <summary>
        /// 属性:Syssortname(获取/设置)
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        /// <summary>
        /// 属性:Syssortpath(获取/设置)
        /// </summary>
        public string Syssortpath
        {
            get { return DataConvert.ToString(entityCus["syssortpath"]); }
            set { entityCus["syssortpath"] = value; }
        }

        /// <summary>
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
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
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_sysSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_sysSort> list = new List<Sp_sysSort>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_sysSort temp_entity = new Sp_sysSort();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
    }
}
