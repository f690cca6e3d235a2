/*
 * Groups the item record, its picture info list and its new shop-category list for a Tmall
 * base-info view, as plain get/set properties with no validation.
 */
namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using System.Collections.Generic;

    internal class BaseInfoTmallViewEntity : ViewEntityBase
    {
        private Sp_item _sp_item;
        private List<PictureInfo> _pictureInfoList;
        /// <summary>
        /// The two lists stay null until assigned, and the setters store the caller's list
        /// reference itself.
        /// </summary>
        private IList<Sys_shopSort> _newShopSortList;

        public Sp_item Sp_item
        {
            get
            {
                return this._sp_item;
            }
            set
            {
                this._sp_item = value;
            }
        }

        public List<PictureInfo> PictureInfoList
        {
            get
            {
                return this._pictureInfoList;
            }
            set
            {
                this._pictureInfoList = value;
            }
        }

        public IList<Sys_shopSort> NewShopSortList
        {
            get
            {
                return this._newShopSortList;
            }
            set
            {
                this._newShopSortList = value;
            }
        }
    }
}
