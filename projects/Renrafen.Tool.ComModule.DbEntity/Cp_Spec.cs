// Renrafen.Tool.ComModule.DbEntity.Cp_Spec: entity of table cp_Spec of an item tool's database, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 复制商品的规格
    /// </summary>
    public partial class Cp_Spec : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Cp_Spec()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("cp_Spec");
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
        /// 属性:Name(获取/设置)
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// 属性:Value(获取/设置)
        /// </summary>
        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }
        #endregion
    }
}
