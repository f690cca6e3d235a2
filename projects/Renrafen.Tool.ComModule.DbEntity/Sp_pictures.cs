// Renrafen.Tool.ComModule.DbEntity.Sp_pictures: entity of table sp_pictures of an item tool's database, written from its callers.
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品的主图
    /// </summary>
    public partial class Sp_pictures : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_pictures()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_pictures");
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
        /// 属性:Picindex(获取/设置)
        /// </summary>
        public int Picindex
        {
            get { return DataConvert.ToInt(entityCus["picindex"]); }
            set { entityCus["picindex"] = value; }
        }

        /// <summary>
        /// 属性:Localpath(获取/设置)
        /// </summary>
        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }

        /// <summary>
        /// 属性:Url(获取/设置)
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// 属性:Keys(获取/设置)
        /// </summary>
        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }
        #endregion

        /// <summary>
        /// 属性:Colorid(获取/设置)
        /// </summary>
        public int Colorid
        {
            get { return DataConvert.ToInt(entityCus["colorid"]); }
            set { entityCus["colorid"] = value; }
        }

        /// <summary>
        /// 属性:Colorname(获取/设置)
        /// </summary>
        public string Colorname
        {
            get { return DataConvert.ToString(entityCus["colorname"]); }
            set { entityCus["colorname"] = value; }
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_pictures> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_pictures> list = new List<Sp_pictures>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_pictures temp_entity = new Sp_pictures();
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
