// Bill_appraiseTemplate: a rating template of the tool's rating dialogs (table bill_appraiseTemplate), after the Douyin factory tool's copy
// (projects/jalrero.DYDDOrderPrint), with the members this tool's rating presenter, service and views use (no part of this tool holds it).
using System;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.DbEntity
{
    public class Bill_appraiseTemplate : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_appraiseTemplate()
        {
            entityCus = new EntityCustom("bill_appraiseTemplate");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 评价等级（AppraiseLevelEnum）
        /// </summary>
        public int Appraiselevel
        {
            get { return DataConvert.ToInt(entityCus["appraiselevel"]); }
            set { entityCus["appraiselevel"] = value; }
        }

        public string Appraisecontent
        {
            get { return DataConvert.ToString(entityCus["appraisecontent"]); }
            set { entityCus["appraisecontent"] = value; }
        }

        public bool IsDefault
        {
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
