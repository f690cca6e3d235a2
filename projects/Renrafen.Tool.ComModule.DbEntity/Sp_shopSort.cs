// Renrafen.Tool.ComModule.DbEntity.Sp_shopSort: entity of table sp_shopSort of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品所在的店铺分类
    /// </summary>
    public partial class Sp_shopSort : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_shopSort()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_shopSort");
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
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 属性:Shopsortid(获取/设置)
        /// </summary>
        public int Shopsortid
        {
            get { return DataConvert.ToInt(entityCus["shopsortid"]); }
            set { entityCus["shopsortid"] = value; }
        }

        /// <summary>
        /// 属性:Shopsort(获取/设置)
        /// </summary>
        public string Shopsort
        {
            get { return DataConvert.ToString(entityCus["shopsort"]); }
            set { entityCus["shopsort"] = value; }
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
        public static IList<Sp_shopSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_shopSort> list = new List<Sp_shopSort>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_shopSort temp_entity = new Sp_shopSort();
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
