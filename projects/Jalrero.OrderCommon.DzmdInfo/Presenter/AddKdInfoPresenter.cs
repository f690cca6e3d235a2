/*
 * Shows a modal AddKdInfoView that is built from the code passed to Start.
 */
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class AddKdInfoPresenter : IAddKdInfoPresenter, IPresenterBase
    {
        private AddKdInfoView _addKdInfoView;

        private string _cpCode = string.Empty;

        public AddKdInfoView View
        {
            get
            {
                // Every get builds a fresh view from _cpCode, which replaces any view assigned
                // through the setter.
                _addKdInfoView = new AddKdInfoView(_cpCode);
                return _addKdInfoView;
            }
            set { _addKdInfoView = value; }
        }

        public void Start(string cpCode)
        {
            // This must be set before View is read, because the getter builds the view from it.
            _cpCode = cpCode;
            View.ShowDialog();
        }
    }
}
