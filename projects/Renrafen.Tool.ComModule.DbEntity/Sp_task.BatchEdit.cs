// Renrafen.Tool.ComModule.DbEntity.Sp_task (BatchEdit half): the batch-edit step a task has reached, as its last-operation message reads sp_task.uploadstate, and the shop account, Tmall flag and creation time of a task (jalrero.BatchEdit's SpTaskDao, SpTaskService).
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 批量修改任务的步骤：选好网店、选择商品、修改数据、上传修改
        /// </summary>
        public enum UploadStateEnum
        {
            eSelectShop = 0,
            eSelectItem = 1,
            eSelectEditData = 2,
            eUploadData = 3
        }

        public string Shopaccount
        {
            get { return DataConvert.ToString(entityCus["shopaccount"]); }
            set { entityCus["shopaccount"] = value; }
        }

        public int Istmall
        {
            get { return DataConvert.ToInt(entityCus["istmall"]); }
            set { entityCus["istmall"] = value; }
        }

        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }
    }
}
