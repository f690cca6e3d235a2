// jalrero.CreateVideo.DbEntity.VideoDetails: entity of table videodetails of the tool's database (one made video per item), written from its callers (CreateVideoDao, the video services and the export).
using System;
using Renrafen.CommonUtil;

namespace jalrero.CreateVideo.DbEntity
{
    /// <summary>
    /// 已生成的主图视频
    /// </summary>
    public class VideoDetails : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("videodetails");

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int ItemId
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// 视频文件
        /// </summary>
        public string VideoPath
        {
            get { return DataConvert.ToString(entityCus["videopath"]); }
            set { entityCus["videopath"] = value; }
        }

        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }
    }
}
