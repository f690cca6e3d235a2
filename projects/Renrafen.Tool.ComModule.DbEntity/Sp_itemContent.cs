// Renrafen.Tool.ComModule.DbEntity.Sp_itemContent: entity of table sp_itemContent of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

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
    }
}
