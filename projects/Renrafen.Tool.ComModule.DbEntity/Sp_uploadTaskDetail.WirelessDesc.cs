// Renrafen.Tool.ComModule.DbEntity.Sp_uploadTaskDetail (WirelessDesc half): the row's completion time, written from the mobile-description upload (UploadItemBarService).
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_uploadTaskDetail
    {
        /// <summary>
        /// 属性:Completedtime(获取/设置)
        /// </summary>
        public DateTime Completedtime
        {
            get { return DataConvert.ToDateTime(entityCus["completedtime"]); }
            set { entityCus["completedtime"] = value; }
        }
    }
}
