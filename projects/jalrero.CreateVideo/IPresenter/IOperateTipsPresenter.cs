using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// OperateTipsPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IOperateTipsPresenter
    {
        void ShowView(Sp_task task);
        void ShowLastOperateInfo();
        void StartNewTask();
        void StartNextStep();
    }
}
