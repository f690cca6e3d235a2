/*
 * Connects the ship template management view to the template service. Each query, save and delete
 * method passes its arguments straight to the injected service and returns the service's result
 * unchanged. The view is built on the first read of View and linked back to this presenter and the
 * print-set presenter, so Start and Refresh reuse one instance. Start initializes the view and
 * then shows it as a dialog, while Refresh only reruns the initialization.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Common;
using RenrafenCommonUtil;
using jalrero.OrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderPrint.Presenter
{
    public class ShipTemplateManagePresenter : IShipTemplateManagePresenter 
    {
        private IShipTemplateService _service;
        private IPrintSetPresenter _printSetPresenter;
        private ShipTemplateManageView _view;

        /// <summary>
        /// Both dependencies are stored as given without null checks, so a missing service only
        /// fails when a method first calls it.
        /// </summary>
        public ShipTemplateManagePresenter(IShipTemplateService service, IPrintSetPresenter printSetPresenter)
        {
            _service = service;
            _printSetPresenter = printSetPresenter;
        }

        public ShipTemplateManageView View
        {
            get
            {
                // The view is created here rather than in the constructor, so it exists only once
                // something reads View; later reads return the same instance with the same
                // presenter links.
                if (_view == null)
                {
                    _view = new ShipTemplateManageView();
                    _view.Presenter = this;
                    _view.PriSetPresenter = _printSetPresenter;
                }
                return _view;
            }
        }

        #region IShipTemplateManagePresenter 成员

        public void Start()
        {
            this.View.InitalView();
            this.View.ShowDialog();
        }

        /// <summary>
        /// Refresh also goes through View, so calling it before Start creates and initializes the
        /// view without showing it.
        /// </summary>
        public void Refresh()
        {
            this.View.InitalView();
        }

        public IList<Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _service.GetUsesShipTemplate(show);
        }

        public string SaveShipTemplateAndLables(Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity entity)
        {
            return _service.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// Calls the same service method as SaveShipTemplateAndLables, so both methods save and
        /// return the same result.
        /// </summary>
        public string SaveShipTemplate(Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity entity)
        {
            return _service.SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            _service.DeleteShipTemplateById(templateId);
        }

        #endregion


        #region IShipTemplateManagePresenter 成员


        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _service.GetAllShipTemplate(show); 
        }

        #endregion

        #region IShipTemplateManagePresenter 成员

        public Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            return _service.GetReducationData(templateId, prototypeId);
        }

        #endregion

        #region IShipTemplateManagePresenter 成员


        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _service.GetLogisticsNoByTemplateId(templateId, printer);
        }

        #endregion



        #region IShipTemplateManagePresenter 成员


        public Sys_shipTemplate GetShipTemplateById(int id)
        {
           return _service.GetShipTemplateById(id); 
        }

        #endregion
    }
}
