using jalrero.CreateVideo.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// EditPicAndAddAudioPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IEditPicAndAddAudioPresenter
    {
        void Start();
        void NextStep();
        void LastStep();
        void OnRestart();
        void DeleteSpitemById(int id);
        IList<Sp_item> SearchSpitemLikeName(string name);
        IList<Sp_item> GetSpItemList();
        void BatchUpdateAudio(int itemId, string audioPath);
        string ToolCode { get; set; }
        IDictionary<int, ItemPicViewEntity> OnReplacePic();
        void OnShowReplacePicView(IDictionary<int, ItemPicViewEntity> resultList, int itemId);
    }
}
