// jalrero.ToTaoBaoDataPackage.DbEntity: this tool's picture-move entities (PicMoveViewEntity with its picture hosts, PicMoveItemViewEntity
// and its move states, PicSpaceInfoViewEntity, PicMoveInfo, PictureMoveStateEnum, PicMoveResource), which no part holds; written from
// their callers (PicMoveView, PicMoveCheckView, PicMovePresenter, PicMoveService, BasePicMoveService, CheckItemContentPic) after the
// PicMove module's entities (part 030), whose hosts and states stand there under other names.
using System.Collections.Generic;
using System.Drawing;
using Renrafen.CommonUtil;

namespace jalrero.ToTaoBaoDataPackage.DbEntity
{
    public class PicMoveViewEntity
    {
        /// <summary>
        /// 图片空间；其数值存于设置 SpaceType（shop_店铺）。Taobao 与 Weibo 是服务注册所用的名字，
        /// 同 TaoBaoSpace（淘宝图片空间）与 jianjuan（新浪微博转义）。
        /// </summary>
        public enum PicSpaceTypeEnum
        {
            TaoBaoSpace = 1,
            Taobao = TaoBaoSpace,
            PaiPai = 2,
            Yupoo = 3,
            ZhaoCaiMao = 4,
            Quarovo = 5,
            ZhaoCaimaoUpload = 6,
            TBLocalPicSpace = 7,
            jianjuan = 8,
            Weibo = jianjuan,
            tBuyer = 9,
            WAIFRAME_HTTPRUL = 10,
            百度空间 = 11,
        }

        public PicSpaceTypeEnum PhotoSpaceType { get; set; }
        public bool AutoNext { get; set; }
        public IList<Bean> PicCategories { get; set; }
        public string PicCategoryId { get; set; }
        /// <summary>
        /// 上传失败的时候是否自动清除
        /// </summary>
        public bool AutoClearFailPic { get; set; }
        public string AutoCategoryName { get; set; }
        /// <summary>
        /// 新浪微博转义所用的帐号及其授权码
        /// </summary>
        public Dictionary<string, string> userTokenDic { get; set; }
    }

    public class PicMoveItemViewEntity
    {
        /// <summary>
        /// 搬家状态：服务设置与界面读取用了不同的名字，同一状态同一数值。
        /// </summary>
        public enum MoveStateEnum
        {
            NotMove,
            Waiting = NotMove,
            InMove,
            Moving = InMove,
            MoveSuccess,
            Finished = MoveSuccess,
            AllSuccess = MoveSuccess,
            MoveError,
            Failed = MoveError,
            PartialFailed = MoveError
        }

        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public MoveStateEnum MoveState { get; set; }
        public string MovedMsg { get; set; }
        public string ModifyText { get; set; }
        public string RegainMoveText { get; set; }
        public string RemoveText { get; set; }
        public int SuccessMoveCount { get; set; }
        public int FailedMoveCount { get; set; }
        /// <summary>
        /// 出现不能继续搬家的错误（如空间已满），搬家停止
        /// </summary>
        public bool UrgentErrOccor { get; set; }
        public string UrgentErrInfo { get; set; }
    }

    public class PicSpaceInfoViewEntity
    {
        public PicMoveViewEntity.PicSpaceTypeEnum PicSpaceType { get; set; }
        public IList<Bean> PicCategories { get; set; }
        /// <summary>
        /// 简介信息
        /// </summary>
        public string IntroduceInfo { get; set; }
        public string SpaceUsedInfo { get; set; }
        /// <summary>
        /// 该空间是否能够购买新空间
        /// </summary>
        public string CanBuyNewSpace { get; set; }
    }

    public class PicMoveInfo
    {
        public IDictionary<int, string> itemIdToNames { get; set; }
        public PicMoveViewEntity picMoveEntity { get; set; }
    }

    /// <summary>
    /// 图片审核列表的状态筛选
    /// </summary>
    public enum PictureMoveStateEnum
    {
        ALL,
        NECESSARY
    }

    /// <summary>
    /// 搬家状态与审核结果的图标；图片不在任何部分中，各为空白的16x16占位图。
    /// </summary>
    internal static class PicMoveResource
    {
        internal static Bitmap 树_完成 { get { return new Bitmap(16, 16); } }

        internal static Bitmap loading_16 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 树_失败 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 起始页_等待 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 成功 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 失败 { get { return new Bitmap(16, 16); } }
    }
}
