using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// VideoSettingPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IVideoSettingPresenter
    {
        void Start();
        void OnNextStep(IList<Sp_item> listSpItem);
        IList<Sp_item> GetSp_ItemList();
        void LastStep();
        string ToolCode { get; set; }
    }
}
