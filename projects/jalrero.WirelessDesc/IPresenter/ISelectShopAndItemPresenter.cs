using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;

namespace jalrero.WirelessDesc.IPresenter
{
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
