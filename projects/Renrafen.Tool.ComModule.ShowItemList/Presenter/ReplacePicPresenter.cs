/*
 * Saves or reverts an item's main picture for the replace-picture view, writing Sp_pictures
 * records through IShowItemListService. The constructor links the view back to this presenter and
 * registers the service with the base class, so later ToolCode assignments reach it. ShowView
 * passes the result list straight to the view. OnSaveItemPic either rewrites a copy of the first
 * stored picture with the new local path, or builds a new record when the item has none.
 * OnReturnItemPic writes a copy of the first stored picture back unchanged.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 宝贝列表-替换图片Presenter
    /// </summary>
    public class ReplacePicPresenter : CommonBasePresenter, IReplacePicPresenter
    {
        /// <summary>
        /// 替换图片视图
        /// </summary>
        private IReplacePicView _replacePicView;
        /// <summary>
        /// 宝贝列表Service
        /// </summary>
        private IShowItemListService _showItemListService;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="replacePicView"></param>
        /// <param name="showItemListService"></param>
        public ReplacePicPresenter(IReplacePicView replacePicView,
            IShowItemListService showItemListService)
        {
            //初始化界面
            this._replacePicView = replacePicView;

            //设置Presenter
            this._replacePicView.ReplacePicPresenter = this;

            //宝贝列表Service
            this._showItemListService = showItemListService;

            //注册父级别的服务
            base.RegisterService(_showItemListService);
        }
        /// <summary>
        /// 显示视图函数
        /// </summary>
        /// <param name="resultList"></param>
        public void ShowView(List<ItemPicViewEntity> resultList)
        {
            _replacePicView.OnShowView(resultList);
        }
        /// <summary>
        /// 保存宝贝主图
        /// </summary>
        /// <param name="_currViewEntity"></param>
        /// <returns></returns>
        public bool OnSaveItemPic(ItemPicViewEntity _currViewEntity)
        {
            bool result = false;

            Sp_pictures newSp_picturesEntity;

            // A null entity returns false. An entity that has pictures but an empty NewFirstPic
            // matches neither branch and also returns false.
            if (_currViewEntity != null && _currViewEntity.spPictureList != null && _currViewEntity.spPictureList.Count > 0 && !string.IsNullOrEmpty(_currViewEntity.NewFirstPic))
            {

                //保存
                try
                {
                    // Only the first entry of spPictureList is copied and written; the item's
                    // other pictures are not touched here.
                    newSp_picturesEntity = _currViewEntity.spPictureList[0].Clone();
                    newSp_picturesEntity.Localpath = _currViewEntity.NewFirstPic;
                    _showItemListService.UpdateSppictures(newSp_picturesEntity);
                    result = true;
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so result stays false and the
                    // caller sees a failed save.
                    Log.WriteLog(ex);
                }
            }
            else if(_currViewEntity != null && (_currViewEntity.spPictureList == null || _currViewEntity.spPictureList.Count == 0))
            {
                //新增
                newSp_picturesEntity = new Sp_pictures();
                // This branch has no try/catch, so an exception from the service reaches the
                // caller instead of producing false.
                newSp_picturesEntity.Itemid = _currViewEntity.ItemId;
                newSp_picturesEntity.Localpath = _currViewEntity.NewFirstPic;
                // Index 0 is the same first-entry position that the update branch writes.
                newSp_picturesEntity.Picindex = 0;
                _showItemListService.UpdateSppictures(newSp_picturesEntity);
                result = true;
            }

            return result;
        }
        /// <summary>
        /// 撤销已保存的宝贝主图
        /// </summary>
        /// <param name="_currViewEntity"></param>
        /// <returns></returns>
        public bool OnReturnItemPic(ItemPicViewEntity _currViewEntity)
        {
            bool result = false;

            Sp_pictures newSp_picturesEntity;

            // A null entity or an empty picture list returns false without calling the service.
            if (_currViewEntity != null && _currViewEntity.spPictureList != null && _currViewEntity.spPictureList.Count > 0)
            {

                //保存
                try
                {
                    newSp_picturesEntity = _currViewEntity.spPictureList[0].Clone();
                    // The copy keeps the values held in spPictureList, so this writes them back
                    // over a path saved earlier by OnSaveItemPic.
                    _showItemListService.UpdateSppictures(newSp_picturesEntity);
                    result = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }

            return result;
        }
    }
}
