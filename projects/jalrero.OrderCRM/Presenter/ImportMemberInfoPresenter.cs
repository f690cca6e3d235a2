/*
 * Drives the member-import dialog. Start stores the import type on a lazily built view,
 * initialises it for that type and shows it modally, returning the dialog result. UpdateMemberInfo
 * writes the order-to-member changes through the import service and then asks the system-data
 * service to recompute member grades. The same view is reused across Start calls until Dispose
 * tears it down.
 */
using Jalrero.OrderCommon.Common;
using System.Collections.Generic;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.DbEntity;
namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// 会员导入Presenter
    /// </summary>
    public class ImportMemberInfoPresenter : IImportMemberInfoPresenter, IPresenterBase
    {
        private MemberImportView _view;//会员导入界面
        private IImportMemberInfoService _service;//会员导入service
        private IUpdateSysDataService _updatesysdataservice;       

        /// <summary>
        /// 手机号码
        /// </summary>
        public IList<string> MobileList
        {
            get;
            set;
        }


        public ImportMemberInfoPresenter(IImportMemberInfoService service, IUpdateSysDataService updatesysdataservice)
        {
            _service = service;
            _updatesysdataservice=updatesysdataservice;
        }
        public MemberImportView View
        {
            get
            {
                // Built on first access and linked back to this presenter; later calls return the
                // same instance until Dispose clears it.
                if (_view == null)
                {
                    _view = new MemberImportView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }
        /// <summary>
        /// 显示会员导入界面
        /// </summary>
        /// <param name="importType"></param>
        public System.Windows.Forms.DialogResult Start(int importType)
        {
            View.ImportType = importType;
            View.initView(importType);
            return View.ShowDialog();
        }


        /// <summary>
        /// 更新订单表的 targetId,userId
        /// </summary>
        /// <param name="billOrderDic"></param>
        public void UpdateMemberInfo(Dictionary<string, Bill_order> billOrderDic)
        {          
            _service.UpdateMemberInfo(billOrderDic);
            // Runs only after the order records are updated, so the grade recalculation sees the
            // new member links; the two flags go to the service as given.
            _updatesysdataservice.UpdateMemberGrade(true,false);
        }  
        public void Dispose()
        {
            // Expects the view to exist, as it does after Start. Clearing Presenter before
            // disposing unlinks the view from this presenter, and nulling _view makes the next
            // View access build a new one.
            _view.Presenter = null;
            _view.Dispose();
            _view = null;
        }
    }
}
