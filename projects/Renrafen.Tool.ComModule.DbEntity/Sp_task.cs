// Renrafen.Tool.ComModule.DbEntity.Sp_task: entity of table sp_task of a tool's database, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 工具任务（一次对某网店商品的操作）
    /// </summary>
    public partial class Sp_task : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_task()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_task");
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
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        #endregion
    }
}
