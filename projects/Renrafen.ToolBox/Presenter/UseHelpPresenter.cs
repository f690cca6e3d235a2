/*
 * Holds the help view, exposes it as a UserControl for display, and forwards initialisation to it.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class UseHelpPresenter : IUseHelpPresenter
    {
        private IUseHelpView _useHelpView;

        public UseHelpPresenter(IUseHelpView useHelpView)
        {
            _useHelpView = useHelpView;
        }

        public UserControl UseHelpView
        {
            // The as cast yields null when the view is not a UserControl.
            get { return _useHelpView as UserControl; }
        }

        public void InitHelpView()
        {
            _useHelpView.InitHelpView();
        }
    }
}
