/*
 * Runs the step where an item's pictures and audio are edited. Start fetches the item list from
 * the service and shows it. It then stamps the shared CommonData.Task with upload state 3 and a
 * new modify time and saves it through ISPTaskService. The neighbouring presenters are resolved
 * through ObjectGetter on first use and kept in fields, so each navigation call reuses the same
 * instance. Most remaining methods forward straight to the edit service.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.Common;

using System.Windows.Forms;
namespace jalrero.CreateVideo.Presenter
{
    public class EditPicAndAddAudioPresenter : IEditPicAndAddAudioPresenter
    {
        private IEditPicAndAddAudioService _editPicAndAddAudioService;
        public IEditPicAndAddAudioView _editPicAndAddAudioView;
        private ISPTaskService _spTaskService;
        private IVideoSettingPresenter _videoSettingPresenter;
        private ISelectCreateDescItemPresenter _selectCreateDescItemPresenter;
        private ISetVideoPicAndAudioPresenter _setVideoPicAndAudioPresenter;
        public EditPicAndAddAudioPresenter(IEditPicAndAddAudioService editPicAndAddAudioService, IEditPicAndAddAudioView editPicAndAddAudioView,
                                        ISPTaskService spTaskService)
        {
            _editPicAndAddAudioService = editPicAndAddAudioService;
            _editPicAndAddAudioView = editPicAndAddAudioView;
            _spTaskService = spTaskService;
            // The view gets its back-reference here, so it can call the presenter as soon as the
            // presenter is constructed, even before Start.
            _editPicAndAddAudioView.EditPicAndAddAudioPresenter = this;
        }
        public IVideoSettingPresenter VideoSettingPresenter
        {
            get
            {
                // Resolved on first access and cached; the other presenter properties below follow
                // the same lazy pattern.
                if (_videoSettingPresenter == null)
                {
                    _videoSettingPresenter = ObjectGetter.GetPresenter<IVideoSettingPresenter>();
                }
                return _videoSettingPresenter;
            }
        }
        public ISelectCreateDescItemPresenter SelectCreateDescItemPresenter
        {
            get
            {
                if (_selectCreateDescItemPresenter == null)
                {
                    _selectCreateDescItemPresenter = ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
                }
                return _selectCreateDescItemPresenter;
            }
        }
        public void Start()
        {
            IList<Sp_item> listSp_item = this._editPicAndAddAudioService.GetSpItemList();
            _editPicAndAddAudioView.ShowView(listSp_item);
            // Runs after ShowView on every Start, so returning to this step rewrites the upload
            // state and modify time each time.
            RecordOperationData();
        }
        /// <summary>
        /// 获取当前任务。更新上传状态。写入数据
        /// </summary>
        private void RecordOperationData()
        {
            Sp_task task = CommonData.Task;
            task.Uploadstate = 3;
            task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(task);
            // Assigning the task back leaves CommonData.Task holding the updated state and time
            // for the steps that follow.
            CommonData.Task = task;
        }
        public void NextStep()
        {
            this.VideoSettingPresenter.Start();
            // ToolCode is handed over only after Start has returned, so Start itself runs with
            // whatever ToolCode the video setting presenter already held.
            this.VideoSettingPresenter.ToolCode = ToolCode;
        }
        public void LastStep()
        {
            this.SelectCreateDescItemPresenter.Start();
        }
        public void OnRestart()
        {
            // Resolves the presenter through ObjectGetter directly rather than through the cached
            // SelectCreateDescItemPresenter property.
            ISelectCreateDescItemPresenter selectCreateDescItemPresenter = ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
            selectCreateDescItemPresenter.GoHomePage();
        }
        public void DeleteSpitemById(int id)
        {
            _editPicAndAddAudioService.DeleteSp_itemById(id);
        }
        public IList<Sp_item> SearchSpitemLikeName(string name)
        {
            return _editPicAndAddAudioService.GetSerachLikeNameSpitem(name);
        }
        public IDictionary<int, ItemPicViewEntity> OnReplacePic()
        {
            // Returns the service's dictionary unchanged; OnShowReplacePicView accepts the same
            // dictionary type together with an item id.
            return _editPicAndAddAudioService.ReplacePic();
        }
        public ISetVideoPicAndAudioPresenter SetVideoPicAndAudioPresenter
        {
            get
            {
                if (_setVideoPicAndAudioPresenter == null)
                {
                    _setVideoPicAndAudioPresenter = ObjectGetter.GetPresenter<ISetVideoPicAndAudioPresenter>();
                }
                return _setVideoPicAndAudioPresenter;
            }
        }
        public void OnShowReplacePicView(IDictionary<int, ItemPicViewEntity> resultList, int itemId)
        {
            // SetVideoPicAndAudioPresenter.Start registers itself on its own view and then shows
            // the dictionary for the given item id.
            this.SetVideoPicAndAudioPresenter.Start(resultList, itemId);
        }
        public string ToolCode { get; set; }
        public IList<Sp_item> GetSpItemList()
        {
            // Queries the service again on every call; this is the same source Start uses to fill
            // the view.
            return _editPicAndAddAudioService.GetSpItemList();
        }
        /// <summary>
        /// 批量关联音频
        /// </summary>
        public void BatchUpdateAudio(int itemId, string audioPath)
        {
            // Forwards unchanged; how the audio path is linked to the item is left entirely to the
            // service.
            _editPicAndAddAudioService.BatchUpdateAudio(itemId, audioPath);
        }
    }
}
