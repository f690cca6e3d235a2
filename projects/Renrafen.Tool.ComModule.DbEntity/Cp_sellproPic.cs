// Renrafen.Tool.ComModule.DbEntity.Cp_sellproPic: entity of table cp_sellproPic of an item tool's database, written from its callers (the Tmall product upload of the upload module).
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 复制商品的销售属性图片
    /// </summary>
    public partial class Cp_sellproPic : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Cp_sellproPic()
        {
            entityCus = new EntityCustom("cp_sellproPic");
        }

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Cpitemid
        {
            get { return DataConvert.ToInt(entityCus["cpitemid"]); }
            set { entityCus["cpitemid"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        public string Pic
        {
            get { return DataConvert.ToString(entityCus["pic"]); }
            set { entityCus["pic"] = value; }
        }

        public string Props
        {
            get { return DataConvert.ToString(entityCus["props"]); }
            set { entityCus["props"] = value; }
        }
    }
}
