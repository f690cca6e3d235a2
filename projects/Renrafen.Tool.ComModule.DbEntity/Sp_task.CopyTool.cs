// Renrafen.Tool.ComModule.DbEntity.Sp_task (CopyTool half): the item count and remark of a copy task, written from jalrero.CopyTool's callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 属性:Num(获取/设置)
        /// </summary>
        public int Num
        {
            get { return DataConvert.ToInt(entityCus["num"]); }
            set { entityCus["num"] = value; }
        }

        /// <summary>
        /// 属性:Remark(获取/设置)
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }
    }
}
