// Renrafen.Tool.ComModule.DbEntity.Cp_item: entity of table cp_item of an item tool's database, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 复制的商品（复制工具取得的源商品数据）
    /// </summary>
    public partial class Cp_item : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Cp_item()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("cp_item");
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
        #endregion
    }
}
