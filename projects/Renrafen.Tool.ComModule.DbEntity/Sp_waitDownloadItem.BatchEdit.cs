// Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem (BatchEdit half): the chosen item's name, link and task, as the batch-edit tool (jalrero.BatchEdit) saves them before downloading its details.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_waitDownloadItem
    {
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
        }
    }
}
