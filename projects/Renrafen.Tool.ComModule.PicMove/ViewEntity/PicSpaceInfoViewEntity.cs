/*
 * Describes one picture space for display: its type, its picture categories, and text for an
 * introduction, the space used and whether new space can be bought.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public class PicSpaceInfoViewEntity
    {
        /// <summary>
        /// Reuses the enum nested in PicMoveViewEntity, so both entities name spaces with the same
        /// values; it defaults to None.
        /// </summary>
        private PicMoveViewEntity.PicSpaceTypeEnum picSpaceType;
        public PicMoveViewEntity.PicSpaceTypeEnum PicSpaceType
        {
            get { return picSpaceType; }
            set { picSpaceType = value; }
        }
        private IList<Bean> picCategories;
        public IList<Bean> PicCategories
        {
            get { return picCategories; }
            set { picCategories = value; }
        }
        private string introduceInfo;
        /// <summary>
        /// 简介信息
        /// </summary>
        public string IntroduceInfo
        {
            get { return introduceInfo; }
            set { introduceInfo = value; }
        }
        /// <summary>
        /// Usage is stored as display text, not as numbers, so it cannot be compared or added up
        /// without parsing.
        /// </summary>
        private string spaceUsedInfo;
        public string SpaceUsedInfo
        {
            get { return spaceUsedInfo; }
            set { spaceUsedInfo = value; }
        }
        /// <summary>
        /// Stored as a string and not as a bool, so callers must read its text themselves.
        /// </summary>
        private string canBuyNewSpace;
        /// <summary>
        /// 该空间是否能够购买新空间
        /// </summary>
        public string CanBuyNewSpace
        {
            get { return canBuyNewSpace; }
            set { canBuyNewSpace = value; }
        }
    }
}
