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
    }
}
