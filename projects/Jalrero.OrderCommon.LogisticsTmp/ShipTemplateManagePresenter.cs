/*
 * Drives the logistics template management dialog. The lazily created view is wired to this
 * presenter and to the print-settings presenter, and most methods pass straight through to the
 * shared template service for lookups, saves and deletes. Start opens the dialog modally,
 * optionally on a given template, while Refresh reinitialises the same view in place.
 * GetDzmdBaseTemplate narrows the full template list to e-waybill templates, and a separate
 * injected presenter opens the custom e-waybill dialog.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsLogManage;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.Model;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.LogisticsTmp
{
    /// <summary>
    /// 物流模板管理
    /// </summary>
    public class ShipTemplateManagePresenter : IShipTemplateManagePresenter
    {
        
        private IShipTemplateService _service;
        /// <summary>
        /// Loads every template with a null show filter and keeps only those whose IsDzmd flag is
        /// set, in the service's order; if none qualify the result is an empty list.
        /// </summary>
        public IList<Sys_shipTemplate> GetDzmdBaseTemplate() {
            IList<Sys_shipTemplate> temps = _service.GetAllShipTemplate(null);
            IList<Sys_shipTemplate> result = new List<Sys_shipTemplate>();
            for (int i = 0; i < temps.Count; i++) {
                if (temps[i].IsDzmd) {
                    result.Add(temps[i]);
                }
            }
            return result;
        }

        public void AddDzmd(ShipTemplateEntity shipTemplateEntity)
        { 
          _service.AddDzmd(shipTemplateEntity);
        }
        private IPrintSetPresenter _printSetPresenter;
        private IPddZdyShipTemplateManagePresenter _pddZdyShipTemplateManagePresenter;
        /// <summary>
        /// All three collaborators come from the caller; _pddZdyShipTemplateManagePresenter is used
        /// only by StartPddZdTemplateSetView.
        /// </summary>
        public ShipTemplateManagePresenter(IShipTemplateService service,IPrintSetPresenter printSetPresenter,IPddZdyShipTemplateManagePresenter pddZdyShipTemplateManagePresneter)
        {
            this._service = service;
            this._printSetPresenter = printSetPresenter;
            this._pddZdyShipTemplateManagePresenter = pddZdyShipTemplateManagePresneter;
        }

        private  ShipTemplateManageView _view;
        /// <summary>
        /// Built once on first access; both presenters are attached before the view is returned, so
        /// it can reach template and print settings from its first use.
        /// </summary>
        public  ShipTemplateManageView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new ShipTemplateManageView();
                    _view.Presenter = this;
                    _view.PriSetPresenter = _printSetPresenter;
                }
                return _view;
            }
        }
        public void Start()
        {
            View.InitalView();
            View.ShowDialog();
        }
        /// <summary>
        /// /////重新显示物理模板风格
        /// </summary>
        /// <param name="templateName"></param>
        public void Start(string templateName, bool isCaiNiaoPrint)
        {
            // Same flow as Start() except that the view is initialised with a template name and
            // print-mode flag before it is shown.
            View.InitalView(templateName, isCaiNiaoPrint);
            View.ShowDialog();
        }
        /// <summary>
        /// 刷新菜单界面
        /// </summary>
        public void Refresh()
        {
            // Re-runs InitalView without calling ShowDialog, so an open view reloads its contents;
            // if no view exists yet, the View getter creates one first.
            View.InitalView();
        }
        /// <summary>
        /// 获得物流模板信息
        /// </summary>
        /// <returns></returns>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _service.GetUsesShipTemplate(show);
        }

        /// <summary>
        /// 获得电子面单实体信息
        /// </summary>
        /// <param name="shipTemplateName"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            return _service.GetTemplateByName(shipTemplateName);
        }
        /// <summary>
        /// 保存单电子面单模板
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string SaveShipTemplateDzmd(ShipTemplateEntity entity) { 
           return _service.SaveShipTemplateDzmd(entity);
        }
        /// <summary>
        /// 保存模板及其隔离区版式和打印项
        /// </summary>
        /// <param name="entity"></param>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
           return  _service.SaveShipTemplateAndLables(entity);
        }



        public string SaveShipTemplate(ShipTemplateEntity entity)
        {
            // Calls the same service method as SaveShipTemplateAndLables, so this overload also
            // saves the template with its layout and print items and returns the service's
            // message.
            return _service.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        ///  根据id 物理删除物流模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId) {
            _service.DeleteShipTemplateById(templateId); 
        }

        /// <summary>
        /// 获取所有物流模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _service.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 通过模板Id和物流公司Id查找模板信息
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId) {
            return _service.GetReducationData(templateId, prototypeId);
        }

        /// <summary>
        /// 通过物流模板Id查询物流单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId,string printer) {
            // Both the template id and the printer name are passed unchanged to the service
            // lookup.
            return _service.GetLogisticsNoByTemplateId(templateId, printer);
        }
        /// <summary>
        /// 根据Id物流模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _service.GetShipTemplateById(id);
        }

        /// <summary>
        /// Overload taking the table entity; unlike the ShipTemplateEntity save above it returns
        /// nothing.
        /// </summary>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            _service.SaveShipTemplate(template);
        }

        public void StartPddZdTemplateSetView()
        {
            // Opens the custom e-waybill dialog modally through the injected presenter, blocking
            // until it closes.
            _pddZdyShipTemplateManagePresenter.Start();
        }
    }
}
