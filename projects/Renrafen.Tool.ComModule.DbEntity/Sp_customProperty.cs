// Renrafen.Tool.ComModule.DbEntity.Sp_customProperty: entity of table sp_customProperty of an item tool's database, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品的自定义属性
    /// </summary>
    public partial class Sp_customProperty : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_customProperty()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_customProperty");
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
        /// 属性:Custompropertyname(获取/设置)
        /// </summary>
        public string Custompropertyname
        {
            get { return DataConvert.ToString(entityCus["custompropertyname"]); }
            set { entityCus["custompropertyname"] = value; }
        }
        #endregion
    }
}
