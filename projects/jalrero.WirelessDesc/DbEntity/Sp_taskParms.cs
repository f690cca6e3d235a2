// jalrero.WirelessDesc.DbEntity.Sp_taskParms: entity of table sp_taskParms of the tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace jalrero.WirelessDesc.DbEntity
{
    /// <summary>
    /// 任务参数
    /// </summary>
    public class Sp_taskParms : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("sp_taskParms");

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

        public int Itemstate
        {
            get { return DataConvert.ToInt(entityCus["itemstate"]); }
            set { entityCus["itemstate"] = value; }
        }

        public int Genaratewhenhas
        {
            get { return DataConvert.ToInt(entityCus["genaratewhenhas"]); }
            set { entityCus["genaratewhenhas"] = value; }
        }

        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
