// Renrafen.Tool.ComModule.DbEntity.Sp_jdItem: entity of table sp_jdItem of an item tool's database, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 京东商品的专有信息
    /// </summary>
    public partial class Sp_jdItem : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_jdItem()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_jdItem");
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
        /// 属性:Itemname(获取/设置)
        /// </summary>
        public string Itemname
        {
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { entityCus["itemname"] = value; }
        }

        /// <summary>
        /// 属性:Marketprice(获取/设置)
        /// </summary>
        public decimal Marketprice
        {
            get { return DataConvert.ToDecimal(entityCus["marketprice"]); }
            set { entityCus["marketprice"] = value; }
        }

        /// <summary>
        /// 属性:Jdprice(获取/设置)
        /// </summary>
        public decimal Jdprice
        {
            get { return DataConvert.ToDecimal(entityCus["jdprice"]); }
            set { entityCus["jdprice"] = value; }
        }

        /// <summary>
        /// 属性:Weight(获取/设置)
        /// </summary>
        public decimal Weight
        {
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        /// <summary>
        /// 属性:Length(获取/设置)
        /// </summary>
        public int Length
        {
            get { return DataConvert.ToInt(entityCus["length"]); }
            set { entityCus["length"] = value; }
        }

        /// <summary>
        /// 属性:High(获取/设置)
        /// </summary>
        public int High
        {
            get { return DataConvert.ToInt(entityCus["high"]); }
            set { entityCus["high"] = value; }
        }

        /// <summary>
        /// 属性:Wide(获取/设置)
        /// </summary>
        public int Wide
        {
            get { return DataConvert.ToInt(entityCus["wide"]); }
            set { entityCus["wide"] = value; }
        }

        /// <summary>
        /// 属性:Stocknum(获取/设置)
        /// </summary>
        public int Stocknum
        {
            get { return DataConvert.ToInt(entityCus["stocknum"]); }
            set { entityCus["stocknum"] = value; }
        }

        /// <summary>
        /// 属性:Photo(获取/设置)
        /// </summary>
        public string Photo
        {
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }
        #endregion
    }
}
