using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.WirelessDesc.IPresenter
{
    public interface IOperateTipsPresenter
    {
        void ShowView(Sp_task task);
        void ShowLastOperateInfo();
        void StartNewTask();
        void StartNextStep();
    }
}
