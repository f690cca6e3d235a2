// jalrero.ToTaoBaoDataPackage.DbEntity.Sp_generateItem: entity of table sp_generateItem of the tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace jalrero.ToTaoBaoDataPackage.DbEntity
{
    /// <summary>
    /// 任务中要生成的商品及其生成状态
    /// </summary>
    public class Sp_generateItem : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Sp_generateItem()
        {
            entityCus = new EntityCustom("sp_generateItem");
        }

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskId"]); }
            set { entityCus["taskId"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlineKey"]); }
            set { entityCus["onlineKey"] = value; }
        }

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailUrl"]); }
            set { entityCus["detailUrl"] = value; }
        }

        public int Generatestate
        {
            get { return DataConvert.ToInt(entityCus["generateState"]); }
            set { entityCus["generateState"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }
    }
}
