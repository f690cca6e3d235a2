// Renrafen.Tool.ComModule.DbEntity.Sp_task (ShowItemList half): the platform (system id) of the task's shop, written from its callers (the item list, the batch edit tool's task Dao, the upload steps).
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }
    }
}
