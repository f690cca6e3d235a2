/*
 * Backs the dialog for setting an item's video pictures and audio. Start registers itself on the
 * main view and shows the item picture dictionary. Replacing one picture or all of them loads the
 * item's main pictures from the service and shows the single- or multiple-picture view. The chosen
 * locations are read back from that view once ShowView returns. Saving goes through
 * UpdateSpItemAndSpPictures, a direct pass to the service.
 */
using System.Collections.Generic;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.IService;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;
using System.IO;
using jalrero.CreateVideo.Common;

namespace jalrero.CreateVideo.Presenter
{
    public class SetVideoPicAndAudioPresenter : ISetVideoPicAndAudioPresenter
    {
        private ISetVideoPicAndAudioService _setVideoPicAndAudioService;
        private ISetVideoPicAndAudioView _setVideoPicAndAudioView;
        private ISetSingleVideoPicView _setSingleVideoPicView;
        private ISetMultipleVideoPicView _setMultipleVideoPicView;
        public SetVideoPicAndAudioPresenter(ISetVideoPicAndAudioService setVideoPicAndAudioService, ISetVideoPicAndAudioView setVideoPicAndAudioView,
                                             ISetSingleVideoPicView setSingleVideoPicView, ISetMultipleVideoPicView setMultipleVideoPicView)
        {
            _setVideoPicAndAudioService = setVideoPicAndAudioService;
            _setVideoPicAndAudioView = setVideoPicAndAudioView;
            _setSingleVideoPicView = setSingleVideoPicView;
            _setMultipleVideoPicView = setMultipleVideoPicView;
        }
        public void Start(IDictionary<int, ItemPicViewEntity> dicItemPicViewEntity, int itemId)
        {
            // Set before ShowView so the view can call back into this presenter while it is shown.
            _setVideoPicAndAudioView.SetVideoPicAndAudioPresenter = this;
            _setVideoPicAndAudioView.ShowView(dicItemPicViewEntity, itemId);
        }
        /// <summary>
        /// 通过id得到声音的路径
        /// </summary>
        /// <param name="id"></param>
        public string GetAudioPathSpItemById(int id)
        {
            Sp_item spItem = _setVideoPicAndAudioService.GetSpitemById(id);
            if (spItem!=null)
            {
                // The audio path is stored in the item's Shopsortnames field.
                string audioFile = spItem.Shopsortnames;
                if (File.Exists(audioFile))
                    return audioFile;
            }
            // A missing item and a file not on disk both yield this fixed message text rather than
            // null. Callers therefore cannot treat every non-null result as a path.
            return "当前没有声音，你可以设置视频背景音乐";
        }
        public void UpdateSpItemAndSpPictures(Sp_item item,IList<Sp_pictures> listpic)
        {
            _setVideoPicAndAudioService.UpdateSpItemAndSpPictures(item, listpic);
        }
        /// <summary>
        /// 替换主图
        /// </summary>
        public void ReplaceVideoPic(ItemPicViewEntity _currViewEntity,ref string iamgeLocation)
        {
            IList<Sp_pictures> listpic = _setVideoPicAndAudioService.GetMainPicList(_currViewEntity.ItemId);
            
            _setSingleVideoPicView.ShowView(_currViewEntity, listpic);
            // The picked location is returned through the ref parameter, read from the view after
            // ShowView returns.
            iamgeLocation = _setSingleVideoPicView.GetPicLocation();
            
        }
        public void FromNewAllSetPic(ItemPicViewEntity currViewEntity)
        {
            IList<Sp_pictures> listpic = _setVideoPicAndAudioService.GetMainPicList(currViewEntity.ItemId);
            _setMultipleVideoPicView.ShowView(currViewEntity, listpic);
            IList<string> listPicPath = _setMultipleVideoPicView.GetIamgeLocationList();
            List<Sp_pictures> sppictureList = new List<Sp_pictures>();
            // A null or empty selection leaves currViewEntity.spPictureList untouched.
            if (listPicPath!=null && listPicPath.Count>0)
            {
                for (int i = 0; i < listPicPath.Count; i++)
                {
                    Sp_pictures sp_pictures = new Sp_pictures();
                    sp_pictures.Itemid = currViewEntity.ItemId;
                    sp_pictures.Localpath = listPicPath[i];
                    // Picindex follows selection order starting at zero, so three paths get 0, 1
                    // and 2. The list is only set on the entity here; nothing is saved.
                    sp_pictures.Picindex = i;
                    sppictureList.Add(sp_pictures);
                }
                currViewEntity.spPictureList = sppictureList;
            }
        }
    }
}
