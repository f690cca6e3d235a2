// jalrero.CreateVideo.DbEntity.Sp_generateItem: entity of the item-task table of the same name (DB/items.sql) in the tool's database, written from its callers (the tool's daos).
using System;
using Renrafen.CommonUtil;

namespace jalrero.CreateVideo.DbEntity
{
    /// <summary>
    /// 待生成的商品
    /// </summary>
    public class Sp_generateItem : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("sp_generateItem");

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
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

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        public int Generatestate
        {
            get { return DataConvert.ToInt(entityCus["generatestate"]); }
            set { entityCus["generatestate"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
