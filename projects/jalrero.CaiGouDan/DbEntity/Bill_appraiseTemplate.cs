// Bill_appraiseTemplate of the purchase order tool (批量评价's rating texts): after projects/jalrero.OrderPrint/DbEntity/Bill_appraiseTemplate.cs,
// with the fields this tool's rating dialogs use.
using System;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// 评价模板：评价等级（3 好评、2 中评、1 差评）、评价内容、是否默认
    /// </summary>
    public class Bill_appraiseTemplate : BaseEntity
    {
        private readonly EntityCustom entityCus = new EntityCustom("bill_appraiseTemplate");

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        public int Appraiselevel
        {
            set { entityCus["appraiselevel"] = value; }
            get { return DataConvert.ToInt(entityCus["appraiselevel"]); }
        }
        public string Appraisecontent
        {
            set { entityCus["appraisecontent"] = value; }
            get { return DataConvert.ToString(entityCus["appraisecontent"]); }
        }
        public bool IsDefault
        {
            set { entityCus["isdefault"] = value; }
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
        }
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }
    }
}
