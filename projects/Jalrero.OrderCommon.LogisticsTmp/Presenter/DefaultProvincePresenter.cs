/*
 * Backs the default-province screen. It passes province reads and saves for a ship-template id
 * straight to the injected service. The list of in-use ship templates comes from a second
 * presenter, obtained through ObjectGetter the first time it is needed. The view is also built on
 * first use and given a reference back to this presenter.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.Presenter
{
    public class DefaultProvincePresenter : IDefaultProvincePresenter
    {
        private IDefaultProvinceService _service;
        public DefaultProvincePresenter(IDefaultProvinceService service)
        {
            _service = service;
        }

        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                // The presenter is looked up once and cached, so every later call reuses the same
                // instance.
                if (_shipTemplateManagePresenter == null)
                {
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }
        }

        private DefaultProvinceView _view;
        public DefaultProvinceView View
        {
            get
            {
                if (_view == null)
                {
                    // The view is created only once. Setting Presenter straight after construction
                    // lets the view's own calls come back to this object.
                    _view = new DefaultProvinceView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }
        public void ShowView()
        {
            // Going through the View property means the first ShowView call also builds and wires
            // the view.
            View.showView();
        }
        /// <summary>
        /// 显示默认：yes 没有创建时显示吗：no
        /// </summary>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            // What the show flag selects is decided by the ship-template-manage presenter, not
            // here.
            return ShipTemplateManagePresenter.GetUsesShipTemplate(show);
        }

        public string getProvincesById(int tempId)
        {
            // Provinces travel as one string per template id, and the service alone decides that
            // string's format.
            return _service.getProvincesById(tempId);
        }


        public void SaveProvinces(int tempId, string provinces)
        {
            _service.SaveProvinces(tempId, provinces);
        }
        public IList<Sys_shipTemplate> GetNotNullUsesShipTemplate()
        {
            return _service.GetNotNullUsesShipTemplate();
        }
    }
}
