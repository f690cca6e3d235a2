using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// SelectShopAndItemPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISelectShopAndItemPresenter
    {
        void ShowView();
        void InitalData();
        void AddShop();
        Sp_taskParms GetSpTaskParmsById(int taskId);
        Sp_task AddTask(Sys_shop shop, int state, int genarateWhenHas);
        void RefreshItemList();
    }
}
