// jalrero.ToTaoBaoDataPackage.DbEntity.Sp_taskParms: entity of table sp_taskParms of the tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace jalrero.ToTaoBaoDataPackage.DbEntity
{
    /// <summary>
    /// 任务参数：下载哪种状态的商品、已有时是否重新生成
    /// </summary>
    public class Sp_taskParms : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Sp_taskParms()
        {
            entityCus = new EntityCustom("sp_taskParms");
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

        public int Itemstate
        {
            get { return DataConvert.ToInt(entityCus["itemState"]); }
            set { entityCus["itemState"] = value; }
        }

        public int Genaratewhenhas
        {
            get { return DataConvert.ToInt(entityCus["genarateWhenHas"]); }
            set { entityCus["genarateWhenHas"] = value; }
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
