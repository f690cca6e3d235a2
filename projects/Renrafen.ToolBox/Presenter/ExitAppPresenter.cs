/*
 * Decides what to do on exit. When the user has turned off the reminder, the saved choice is
 * returned without showing anything. Otherwise the dialog opens with the saved choice selected and
 * the reminder box cleared; the user's choice and the reminder flag are then saved and the choice
 * is returned. If the dialog returns null, the method returns -1 and saves nothing.
 */
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Business.Entity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    class ExitAppPresenter:IExitAppPresenter
    {
        private IExitAppView _view = null;
        private ISetService _setService = null;
        public ExitAppPresenter(IExitAppView view, ISetService setService)
        {
            _view = view;
            _setService = setService;
        }

        public int Start()
        {
            int selectOpe=_setService.SelectOpeWhenExit;
            bool noRemindNextTame=_setService.NoRemindNextTimeWhenExit;
            if (noRemindNextTame)
            {
                return selectOpe;
            }
            ExitAppViewEntity entity = new ExitAppViewEntity();
            entity.NoRemindNextTime = false;
            entity.SelectOpe = selectOpe;
            entity = _view.ShowUseDialog(entity);
            if (entity == null)
            {
                return -1;
            }
            _setService.SelectOpeWhenExit = entity.SelectOpe;
            _setService.NoRemindNextTimeWhenExit = entity.NoRemindNextTime;
            return entity.SelectOpe;
        }
    }
}
