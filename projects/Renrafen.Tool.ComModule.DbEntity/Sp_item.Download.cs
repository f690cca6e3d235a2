// Renrafen.Tool.ComModule.DbEntity.Sp_item: the member that the detail download module (Renrafen.Tool.ComModule.Download) writes, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_item
    {
        /// <summary>
        /// 是否已下载详情（1：已下载）
        /// </summary>
        public int Synchdetail
        {
            get { return DataConvert.ToInt(entityCus["synchdetail"]); }
            set { entityCus["synchdetail"] = value; }
        }
    }
}
