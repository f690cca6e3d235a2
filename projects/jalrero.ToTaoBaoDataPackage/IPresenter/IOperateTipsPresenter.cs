using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 有未完成的任务时的操作提示
    /// </summary>
    public interface IOperateTipsPresenter
    {
        void ShowView(Sp_task task);
        void StartNewTask();
        void StartNextStep();
    }
}
