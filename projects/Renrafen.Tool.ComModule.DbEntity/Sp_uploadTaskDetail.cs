// Renrafen.Tool.ComModule.DbEntity.Sp_uploadTaskDetail: entity of table sp_uploadTaskDetail of a tool's item database (one row per item of an upload task), written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 上传任务明细
    /// </summary>
    public partial class Sp_uploadTaskDetail : BaseEntity
    {
        /// <summary>
        /// 上传状态 (the numbers are stored in uploadState; 全部任务 selects every state and is never stored)
        /// </summary>
        public enum UploadStateEnum
        {
            WaitUpload = 0,
            UploadSuccess = 1,
            UploadFail = 2,
            全部任务 = 3
        }

        /// <summary>
        /// Upload types (codes of uploadType, see Renrafen.Tool.ComModule.Upload.UploadTypeInfo) whose failure is rolled back.
        /// </summary>
        public enum UploadTypeEnum
        {
            AddUpdateProductItem = 0,
            DelistingItem = 2,
            JingdongDeleteItem = 22
        }

        private EntityCustom entityCus = null;

        public Sp_uploadTaskDetail()
        {
            entityCus = new EntityCustom("sp_uploadTaskDetail");
        }

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        public string Shopname
        {
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        public string Itemname
        {
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { entityCus["itemname"] = value; }
        }

        public int Uploadtype
        {
            get { return DataConvert.ToInt(entityCus["uploadtype"]); }
            set { entityCus["uploadtype"] = value; }
        }

        public string Uploadtypename
        {
            get { return DataConvert.ToString(entityCus["uploadtypename"]); }
            set { entityCus["uploadtypename"] = value; }
        }

        public int Uploadstate
        {
            get { return DataConvert.ToInt(entityCus["uploadstate"]); }
            set { entityCus["uploadstate"] = value; }
        }

        public string Uploadfailmsg
        {
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        public string OnlineKey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        public string Modifyprice
        {
            get { return DataConvert.ToString(entityCus["modifyprice"]); }
            set { entityCus["modifyprice"] = value; }
        }

        public string Modifypic
        {
            get { return DataConvert.ToString(entityCus["modifypic"]); }
            set { entityCus["modifypic"] = value; }
        }

        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }
    }
}
