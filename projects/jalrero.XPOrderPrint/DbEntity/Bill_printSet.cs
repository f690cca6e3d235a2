// Bill_printSet: the printer setting that the tool's single (e-waybill) print dialog reads and keeps, after the Pinduoduo tool's entity of the
// same name (projects/jalrero.PDDOrderPrint), with the members it uses; no part of this tool holds it.
using System;
using Renrafen.CommonUtil;

namespace jalrero.XPOrderPrint.DbEntity
{
    /// <summary>
    /// 打印设置：快递单打印机、是否多打印机
    /// </summary>
    public class Bill_printSet : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_printSet()
        {
            entityCus = new EntityCustom("bill_printSet");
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

        public bool Usemultiprinter
        {
            get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
            set { entityCus["usemultiprinter"] = value; }
        }

        public string Logisticsprinters
        {
            get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set { entityCus["logisticsprinters"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
