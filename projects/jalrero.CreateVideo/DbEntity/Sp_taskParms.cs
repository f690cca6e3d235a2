// jalrero.CreateVideo.DbEntity.Sp_taskParms: entity of table sp_taskparms of the tool's database, written from its callers (SPTaskDao).
using System;
using Renrafen.CommonUtil;

namespace jalrero.CreateVideo.DbEntity
{
    /// <summary>
    /// 任务参数（任务选的商品状态、已生成过的商品是否重新生成）
    /// </summary>
    public class Sp_taskParms : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Sp_taskParms()
        {
            entityCus = new EntityCustom("sp_taskparms");
        }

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
