// Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem (WirelessDesc half): the task, name and detail address that the Mobile Description tool keeps on an item waiting for its details, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_waitDownloadItem
    {
        /// <summary>
        /// 属性:Taskid(获取/设置)
        /// </summary>
        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
        }

        /// <summary>
        /// 属性:Name(获取/设置)
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// 属性:Detailurl(获取/设置)
        /// </summary>
        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }
    }
}
