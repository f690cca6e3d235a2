/*
 * Backs the dialog for custom e-waybill print templates. A lazily built view calls back into this
 * presenter, which forwards template lookups and saves to the injected template service. It also
 * builds a de-duplicated list of account names from the shops of system id 26. UpdateTemplate
 * pushes template data for one of those names to a remote endpoint over HTTP GET.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsLogManage;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.Model;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataBase.ServerUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.LogisticsTmp
{
    /// <summary>
    /// 拼多多自定义打印模板
    /// </summary>
    public class PddZdyShipTemplateManagePresenter : IPddZdyShipTemplateManagePresenter
    {
        private IShipTemplateService _service;

        private IPrintSetPresenter _printSetPresenter;

        /// <summary>
        /// Both dependencies are injected by the caller; every lookup and save below goes through
        /// _service.
        /// </summary>
        public PddZdyShipTemplateManagePresenter(IShipTemplateService service, IPrintSetPresenter printSetPresenter) {
            _service = service;
            _printSetPresenter = printSetPresenter;
        }

        private PddZdyShipTemplateManageView _view;

        /// <summary>
        /// Creates the view on first access and sets its Presenter back-reference, so Start and
        /// later callers share one view for the presenter's lifetime.
        /// </summary>
        public PddZdyShipTemplateManageView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new PddZdyShipTemplateManageView();
                    _view.Presenter = this; 
                }
                return _view;
            }
        }

        /// <summary>
        /// Sets the dialog title first, then shows the view modally; ShowDialog blocks until the
        /// user closes it.
        /// </summary>
        public void Start() { 
            View.InitalView("拼多多自定义-电子面单");
            View.ShowDialog();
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
        public string SaveShipTemplateDzmd(ShipTemplateEntity entity)
        {
            return _service.SaveShipTemplateDzmd(entity);
        }

        /// <summary>
        /// 保存模板及其隔离区版式和打印项
        /// </summary>
        /// <param name="entity"></param>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _service.SaveShipTemplateAndLables(entity);
        }


        /// <summary>
        /// Unlike the two string-returning saves above, this overload takes the table entity
        /// directly and returns nothing.
        /// </summary>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            _service.SaveShipTemplate(template);
        }

        /// <summary>
        /// 通过模板Id和物流公司Id查找模板信息
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            return _service.GetReducationData(templateId, prototypeId);
        }

        /// <summary>
        ///  通过名称查找打印模板
        /// </summary>
        /// <param name="shipTemplateName"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetShipTemplateEntity(string shipTemplateName) {
            return _service.GetShipTemplateEntity(shipTemplateName);
        }

        /// <summary>
        /// Returns an empty list, never null, when no shops come back. Names are de-duplicated by
        /// Sszgusername: if two shops both have name A, only the first adds a bean, whose Name and
        /// Value are both A.
        /// </summary>
        public IList<Bean> GetRenrafenName() {
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] {26});
            IList<Bean> beans = new List<Bean>();
            if (shops != null && shops.Count > 0) {
                foreach (Sys_shop shop in shops)
                {
                    Bean bean = new Bean();
                    bean.Name = shop.Sszgusername;
                    bean.Value = shop.Sszgusername;
                    // The cast works because beans was created as a List just above; Find returns
                    // null when no bean has this name yet.
                    if ((beans as List<Bean>).Find(p => p.Name == shop.Sszgusername) == null)
                        beans.Add(bean);
                }
            }
            return beans;
        }

        /// <summary>
        /// Sends one GET request built from the template data, the password supplied by WebHelper
        /// and the given account name, and returns the raw response text to the caller.
        /// </summary>
        public string UpdateTemplate(string data,string renrafenName) {
            WebHelper webHelper = new WebHelper();
            // Each query value is URL-encoded, so characters such as & or = inside the template
            // data cannot split the query string into extra parameters.
            string url = "http://pdd.example/api/updatePddXml.ashx?method=set&data=" + System.Net.WebUtility.UrlEncode(data) + "&renrafenPassword=" +
                             System.Net.WebUtility.UrlEncode(webHelper.GetSszgpassword()) + "&renrafenUsername=" + System.Net.WebUtility.UrlEncode(renrafenName);
            return webHelper.DoGet(url);
        }
    }
}
