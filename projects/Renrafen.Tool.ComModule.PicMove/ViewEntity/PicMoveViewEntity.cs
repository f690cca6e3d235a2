/*
 * Holds the user's picture-move settings: the picture space chosen as the target, its category
 * list and the selected category, an automatic category name, and two flags for continuing
 * automatically and clearing failed uploads.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public class PicMoveViewEntity
    {
        /// <summary>
        /// None is the first member and so the enum's default value, which means a new entity has
        /// no space selected until PhotoSpaceType is set.
        /// </summary>
        public enum PicSpaceTypeEnum
        {
            None,
            PicMove_RenrafenSpace,
            PicMove_TaobaoSpace,
            PicMove_PaipaiSpace,
            PicMove_YupooSpace,
            PicMove_ZcmSpace,//众成微图
            PicMove_JingDongSpace,
            PicMove_AlibbSpace,
        }
        private PicSpaceTypeEnum photoSpaceType;
        public PicSpaceTypeEnum PhotoSpaceType
        {
            get { return photoSpaceType; }
            set { photoSpaceType = value; }
        }
        /// <summary>
        /// Both flags start as false, so automatic behaviour stays off unless it is turned on.
        /// </summary>
        private bool autoNext=false;
        public bool AutoNext
        {
            get { return autoNext; }
            set { autoNext = value; }
        }
        private IList<Bean> picCategories;
        public IList<Bean> PicCategories
        {
            get { return picCategories; }
            set { picCategories = value; }
        }
        /// <summary>
        /// Kept as a plain string and not checked here against PicCategories, so it can name a
        /// category that the list lacks.
        /// </summary>
        private string picCategoryId;
        public string PicCategoryId
        {
            get { return picCategoryId; }
            set { picCategoryId = value; }
        }
        private bool autoClearFailPic=false;
        /// <summary>
        /// 上传失败的时候是否自动清除
        /// </summary>
        public bool AutoClearFailPic
        {
            get { return autoClearFailPic; }
            set { autoClearFailPic = value; }
        }
        /// <summary>
        /// Set apart from PicCategoryId; nothing in this class links the two values.
        /// </summary>
        private string autoCategoryName;
        public string AutoCategoryName
        {
            get { return autoCategoryName; }
            set { autoCategoryName = value; }
        }
    }
}
