/*
 * Loads the settings entity from the service and shows it in a modal view. Whatever entity the
 * view later passes to OnSave is handed back to the service to persist.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    class SetPresenter : Renrafen.ToolBox.IPresenter.ISetPresenter
    {
        private ISetView _setView = null;
        private ISetService _setService = null;

        public SetPresenter(ISetView setView, ISetService setService)
        {
            _setView = setView;
            // The view can only call OnSave after this registration.
            _setView.Presenter = this;

            _setService = setService;
        }

        public void Start()
        {
            SetViewEntity setViewEntity = _setService.GetSetViewEntity();
            _setView.ShowUseDialog(setViewEntity);
        }

        public void OnSave(SetViewEntity setViewEntity)
        {
            _setService.SaveSetViewEntity(setViewEntity);
        }
    }
}
