// Renrafen.Tool.ComModule.DbEntity.Sp_task (TransDetail half): the task's data type (1 once its items are transferred and shown in the task list), written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 属性:Datatype(获取/设置)
        /// </summary>
        public int Datatype
        {
            get { return DataConvert.ToInt(entityCus["datatype"]); }
            set { entityCus["datatype"] = value; }
        }
    }
}
