/*
 * Declares a settings presenter that starts and saves a SetViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISetPresenter : IPresenterBase
    {
        void Start();

        void OnSave(SetViewEntity setViewEntity);
    }
}
