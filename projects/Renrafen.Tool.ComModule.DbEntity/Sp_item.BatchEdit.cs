// Renrafen.Tool.ComModule.DbEntity.Sp_item (BatchEdit half): the members that the batch-edit tool (jalrero.BatchEdit) reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_item
    {
        public DateTime Listtime
        {
            get { return DataConvert.ToDateTime(entityCus["listtime"]); }
            set { entityCus["listtime"] = value; }
        }

        public DateTime Delisttime
        {
            get { return DataConvert.ToDateTime(entityCus["delisttime"]); }
            set { entityCus["delisttime"] = value; }
        }

        /// <summary>
        /// 拍拍商品是否用新库存（库存带销售属性）：1 是，0 否
        /// </summary>
        public int Ispaipainewstock
        {
            get { return DataConvert.ToInt(entityCus["ispaipainewstock"]); }
            set { entityCus["ispaipainewstock"] = value; }
        }
    }
}
