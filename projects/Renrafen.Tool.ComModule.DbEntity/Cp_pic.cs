// Renrafen.Tool.ComModule.DbEntity.Cp_pic: entity of table cp_pic of an item tool's database, written from its callers (the Tmall product upload of the upload module).
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 复制商品的主图
    /// </summary>
    public partial class Cp_pic : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Cp_pic()
        {
            entityCus = new EntityCustom("cp_pic");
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

        public int Picindex
        {
            get { return DataConvert.ToInt(entityCus["picindex"]); }
            set { entityCus["picindex"] = value; }
        }

        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }
    }
}
