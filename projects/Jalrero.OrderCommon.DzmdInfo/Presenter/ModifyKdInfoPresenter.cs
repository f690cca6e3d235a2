/*
 * Wires a modal dialog for editing express delivery information to a view created on first use. It
 * supplies that view with the shipping companies to show by delegating to a ship-template
 * presenter that is resolved on first use. Start loads the view's data before showing it as a
 * dialog.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using System.Data;
using System.Windows.Forms;
namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class ModifyKdInfoPresenter : IModifyKdInfoPresenter
    {
        ModifyKdInfo _View;

        public ModifyKdInfo ModifyKdInfoView
        {
            get {
                // Created once and linked back to this presenter; a view assigned through the
                // setter keeps whatever Presenter it already has.
                if (_View == null)
                {
                    _View = new ModifyKdInfo();
                    _View.Presenter = this;
                }
                return _View;
            }
            set { _View = value; }
        }

        IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;

        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    // Resolved once through ObjectGetter; GetShowShipCompnay relies on it.
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
        }

        public DataTable GetShowShipCompnay()
        {
            return DzmdShipTemplatePresenter.GetShowShipCompnay();
        }

        public void Start()
        {
            ModifyKdInfoView.InitialData();
            ModifyKdInfoView.ShowDialog();
        }
    }
}
