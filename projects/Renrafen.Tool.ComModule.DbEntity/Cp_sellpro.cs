// Renrafen.Tool.ComModule.DbEntity.Cp_sellpro: entity of table cp_sellpro of an item tool's database, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 复制商品的销售属性
    /// </summary>
    public partial class Cp_sellpro : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Cp_sellpro()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("cp_sellpro");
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
        /// 属性:Cpitemid(获取/设置)
        /// </summary>
        public int Cpitemid
        {
            get { return DataConvert.ToInt(entityCus["cpitemid"]); }
            set { entityCus["cpitemid"] = value; }
        }

        /// <summary>
        /// 属性:Sellpro(获取/设置)
        /// </summary>
        public string Sellpro
        {
            get { return DataConvert.ToString(entityCus["sellpro"]); }
            set { entityCus["sellpro"] = value; }
        }

        /// <summary>
        /// 属性:Spec(获取/设置)
        /// </summary>
        public string Spec
        {
            get { return DataConvert.ToString(entityCus["spec"]); }
            set { entityCus["spec"] = value; }
        }
        #endregion
    }
}
