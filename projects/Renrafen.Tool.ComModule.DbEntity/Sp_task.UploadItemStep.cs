// Renrafen.Tool.ComModule.DbEntity.Sp_task (UploadItemStep half): the upload wizard's step the task has reached (UploadStateEnum of the step modules) and when it got there, written from the steps' presenters.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 属性:Uploadstate(获取/设置)
        /// </summary>
        public int Uploadstate
        {
            get { return DataConvert.ToInt(entityCus["uploadstate"]); }
            set { entityCus["uploadstate"] = value; }
        }

        /// <summary>
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
