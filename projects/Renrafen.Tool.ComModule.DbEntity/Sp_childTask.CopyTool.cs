// Renrafen.Tool.ComModule.DbEntity.Sp_childTask (CopyTool half): the source shop of a copy task, written from jalrero.CopyTool's callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_childTask
    {
        /// <summary>
        /// 属性:Fromshopid(获取/设置) 复制的来源店铺
        /// </summary>
        public int Fromshopid
        {
            get { return DataConvert.ToInt(entityCus["fromshopid"]); }
            set { entityCus["fromshopid"] = value; }
        }
    }
}
