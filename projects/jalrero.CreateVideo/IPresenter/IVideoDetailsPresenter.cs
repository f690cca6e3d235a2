using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// VideoDetailsPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IVideoDetailsPresenter
    {
        void Start(CreateVideoEndViewEntity viewEntiy);
        void LastStep();
        void NextStep();
        void OnRestart();
        void OnDeleteItem(int itemId);
        void OnDeleteItem(List<int> itemIdList);
        void OnQueryVideoDetails(String searchName);
        string ToolCode { get; set; }
    }
}
