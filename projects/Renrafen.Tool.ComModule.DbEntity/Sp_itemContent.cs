// Renrafen.Tool.ComModule.DbEntity.Sp_itemContent: entity of table sp_itemContent of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品描述
    /// </summary>
    public partial class Sp_itemContent : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_itemContent()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_itemContent");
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
        /// 属性:Content(获取/设置)
        /// </summary>
        public string Content
        {
            get { return DataConvert.ToString(entityCus["content"]); }
            set { entityCus["content"] = value; }
        }

        /// <summary>
        /// 属性:WirelessDesc(获取/设置)
        /// </summary>
        public string WirelessDesc
        {
            get { return DataConvert.ToString(entityCus["wirelessdesc"]); }
            set { entityCus["wirelessdesc"] = value; }
        }

        /// <summary>
        /// 属性:Modifydate(获取/设置)
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }
        #endregion

        /// <summary>
        /// 属性:Uploadfailmsg(获取/设置)
        /// </summary>
        public string Uploadfailmsg
        {
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        /// <summary>
        /// 属性:Faultreason(获取/设置)
        /// </summary>
        public string Faultreason
        {
            get { return DataConvert.ToString(entityCus["faultreason"]); }
            set { entityCus["faultreason"] = value; }
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_itemContent> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_itemContent> list = new List<Sp_itemContent>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_itemContent temp_entity = new Sp_itemContent();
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
