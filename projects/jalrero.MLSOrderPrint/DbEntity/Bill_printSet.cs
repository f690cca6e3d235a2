// Bill_printSet: the print settings that this tool's PrintSetService (part 057) keeps (one row of bill_printSet); no part of this tool holds it.
// Written after the Haoshiqi and Kuaishou tools' copies of the order tools' Bill_printSet, with the members this tool uses.
using System;
using Renrafen.CommonUtil;

namespace jalrero.MLSOrderPrint.DbEntity
{
    public class Bill_printSet : BaseEntity
    {
        private readonly EntityCustom entityCus = new EntityCustom("bill_printSet");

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
        /// 修改时间
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 快递单打印机
        /// </summary>
        public string Logisticsprinters
        {
            get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set { entityCus["logisticsprinters"] = value; }
        }

        /// <summary>
        /// 发货单打印机
        /// </summary>
        public string Invoicetmpprinter
        {
            get { return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
            set { entityCus["invoicetmpprinter"] = value; }
        }
    }
}
