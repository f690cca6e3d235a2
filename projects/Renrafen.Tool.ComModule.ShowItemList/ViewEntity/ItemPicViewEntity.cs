/*
 * Holds one item's ID, name, description text, its picture records, the picture strings from its
 * description, a modified flag and a replacement first-picture value, with no logic of its own.
 * Each property reads and writes its backing field directly, with no validation or defaults, so
 * the lists and strings stay null until a caller assigns them.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    /// <summary>
    /// 物品图片试图实体
    /// </summary>
    public class ItemPicViewEntity
    {
        //物品ID
        private int _itemId;

        //物品名称
        private string _itemName;

        //物品描述
        private string _itemContent;

        //物品图片列表
        private List<Sp_pictures> _spPictureList;

        //物品详细中存储的图片集合
        private List<string> _spContentPicList;

        //是否已修改
        private bool _isModify;

        //如果商品主页图片列表发现改变，则设置该值
        private string _newFirstPic;

        #region 属性信息

        /// <summary>
        /// 物品ID
        /// </summary>
        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        /// <summary>
        /// 物品描述
        /// </summary>
        public string ItemContent
        {
            get { return _itemContent; }
            set { _itemContent = value; }
        }

        /// <summary>
        /// 物品图片列表
        /// </summary>
        public List<Sp_pictures> spPictureList
        {
            // The getter returns the stored list reference itself, so a caller that adds or
            // removes entries changes this entity's list.
            get { return _spPictureList; }
            set { _spPictureList = value; }
        }

        /// <summary>
        /// 描述中的图片列表
        /// </summary>
        public List<string> spContentPicList
        {
            // Shares its list reference the same way, holding plain strings rather than
            // Sp_pictures records.
            get { return _spContentPicList; }
            set { _spContentPicList = value; }
        }

        /// <summary>
        /// 是否已修改
        /// </summary>
        public bool IsModify
        {
            // No setter in this class sets this flag, so callers must set it themselves when they
            // change other values.
            get { return _isModify; }
            set { _isModify = value; }
        }

        /// <summary>
        /// 如果商品主页图片列表发现改变，则设置该值 
        /// </summary>
        public string NewFirstPic
        {
            // Stays null unless a caller assigns it, because this class never compares picture
            // lists itself.
            get { return _newFirstPic; }
            set { _newFirstPic = value; }
        }
        #endregion
    }
}
