/*
 * Opens the print-content dialog for a ship template and passes saves and lookups of product info
 * to a service. Start must run first. It builds a ShipTemplateEntity from the template and stores
 * it together with the _isCaiNiao flag. Then IsDzmd picks the dialog: DzmdSetPrintContentView
 * loaded with PrdInfo, or SetPrintContentView loaded with the whole entity. The services here are
 * created directly inside this class, not supplied by the container.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.LogisticsTmp.Service;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.LogisticsTmp.Presenter
{
    public class DzmdSetPrintContentPresenter : IDzmdSetPrintContentPresenter
    {
        private IDzmdSetPrintContentService _service = new DzmdSetPrintContentService();
        private bool _isCaiNiao=false;
        private IShipTemplateService _shipService = new ShipTemplateService();
        /// <summary>
        /// This placeholder entity stays in use until Start replaces it.
        /// </summary>
        private ShipTemplateEntity _entity = new ShipTemplateEntity();

        private DzmdSetPrintContentView _View;
        public DzmdSetPrintContentView View
        {
            get
            {
                // Every read of this getter builds a new view from whatever _entity and _isCaiNiao
                // hold at that moment. So the view must be read after Start has set them.
                _View = new DzmdSetPrintContentView(_entity, _isCaiNiao);
                _View.Presenter = this;

                return _View;
            }
            set { _View = value; }
        }
        private SetPrintContentView _setPrintContentView;
        public SetPrintContentView SetPrintContentView
        {
            get
            {
                // Unlike View, this view is created once and kept. It is built with the _entity
                // current at that first read, and later reuse depends on InitalView loading the
                // new entity.
                if (_setPrintContentView == null)
                {
                    _setPrintContentView = new SetPrintContentView(_entity);
                }
                return _setPrintContentView;
            }
            set { _setPrintContentView = value; }
        }
        #region IDzmdSetPrintContentPresenter 成员

        /// <summary>
        /// 保存商品信息
        /// </summary>
        /// <param name="sysShipTemplateId">物流模板id</param>
        /// <param name="PrdInfos">商品信息</param>
        public void SaveDzmdPrdInfo(int sysShipTemplateId, string PrdInfos)
        {
            _service.SaveDzmdPrdInfo(sysShipTemplateId, PrdInfos);
        }

        public string SelectDzmdPrdInfo(string id)
        {
            return _service.SelectDzmdPrdInfo(id);
        }

        public void SaveCNPrintPrdInfo(int sysShipTemplateId, string PrdInfos, string OldPrdInfos)
        {
            // The service receives both the new and the old product-info strings.
            _service.SaveCNPrintPrdInfo(sysShipTemplateId, PrdInfos, OldPrdInfos);
        }

        public string SelectCNPrintPrdInfo(string id)
        {
            return _service.SelectCNPrintPrdInfo(id);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _service.GetShipTemplateById(id);
        }

        #endregion

        #region IPresenterBase 成员

        public void Start(Sys_shipTemplate template, bool isCaiNiao)
        {
             ShipTemplateEntity entity = _shipService.CreateShipTemplateEntity(template);
            _entity = entity;
            // Both fields are assigned before View is read, because the View getter builds the
            // dialog from them.
            _isCaiNiao = isCaiNiao;
            if (entity.ShipTemplate.IsDzmd)
            {
                // View is read once here to initialise the dialog. The code then shows _View,
                // since reading View again would produce a fresh, uninitialised dialog.
                View.InitalView(entity.ShipTemplate.PrdInfo);
                _View.ShowDialog();
            }
            else
            {
                SetPrintContentView.InitalView(entity);
                SetPrintContentView.ShowDialog();
            }
           
        }

        #endregion

        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _service.SaveShipTemplateAndLables(entity);
        }
    }
}
