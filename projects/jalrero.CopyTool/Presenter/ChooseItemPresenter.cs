/*
 * Drives the product-selection step of a copy task. It loads candidate products for the current
 * task through the injected service and binds them to a lazily created grid view hosted in the
 * shared CommonForm. A basic search and an advanced-search dialog both rebind that same grid.
 * Every service call is keyed by CommonForm.GetInstance().TmpTaskid, which SetShopPresenter sets,
 * so that id must be in place before Start runs. OnNextStep saves the chosen rows, starts the
 * download presenter and then disposes both views.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.View;

namespace jalrero.CopyTool.Presenter
{
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        private readonly IChooseItemService _chooseItemService;

        /// <summary>
        /// Created on first access through View and reset to null by Dispose, which reads the field
        /// directly so that disposing never creates a view.
        /// </summary>
        private ChooseItemView _chooseItemView;

        private HighSearchView _highSearchView;

        public ChooseItemPresenter(IChooseItemService chooseItemService)
        {
            _chooseItemService = chooseItemService;
        }
        
        /// <summary>
        /// 选择产品的View
        /// </summary>
        private ChooseItemView View
        {
            get
            {
                if (_chooseItemView == null)
                {
                    _chooseItemView = new ChooseItemView();
                    // The view raises its search and next-step actions through this
                    // back-reference, so it is set before the view is bound or shown.
                    _chooseItemView.Presenter = this;
                }
                return _chooseItemView;
            }
        }

        /// <summary>
        /// 高级查询的页面
        /// </summary>
        private HighSearchView HighSearchView
        {
            get
            {
                if (_highSearchView == null)
                {
                    _highSearchView = new HighSearchView();
                    _highSearchView.Presenter = this;
                }
                return _highSearchView;
            }
        }

        /// <summary>
        /// 选择产品页面的显示
        /// </summary>
        public void Start()
        {
            // The exclude-history flag for the first load comes from the per-user tool config,
            // converted to bool, with "false" passed as the fallback text.
            var excludeHistoryData = Renrafen.CommonUtil.DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false"));
            var data = _chooseItemService.BaseSearch(CommonForm.GetInstance().TmpTaskid, excludeHistoryData, string.Empty);
            View.BindGridView(data, false, string.Empty);

            View.ShowView();
            // The grid is bound and shown before the view is handed to the shared form, so the
            // form receives an already populated control.
            CommonForm.GetInstance().LoadView(View);
        }

        /// <summary>
        /// 点击下一步
        ///     保存选择的待下载产品、进入到下载页面 -> Start()
        /// </summary>
        /// <param name="list"></param>
        public void OnNextStep(IList<Sp_waitDownloadItem> list)
        {
            // The selection is saved under the current task id before the next step starts and
            // before this view is torn down.
            _chooseItemService.SaveWaitDownloadItems(CommonForm.GetInstance().TmpTaskid, list);
            
            var presenter = ObjectGetter.GetPresenter<IDownloadPresente>();
            presenter.Start();

            // Dispose runs last so this view lives until the download step has loaded; a later
            // call to View would build a fresh one.
            Dispose();
        }
        
        /// <summary>
        /// 查询操作
        /// </summary>
        /// <param name="excludeHistoryData">是否排除已复制过的产品</param>
        /// <param name="nameOrCode">产品名称或编码</param>
        public void OnBaseSearch(bool excludeHistoryData, string nameOrCode)
        {
            var data = _chooseItemService.BaseSearch(CommonForm.GetInstance().TmpTaskid, excludeHistoryData, nameOrCode);
            View.BindGridView(data, excludeHistoryData, nameOrCode);
        }

        public void OnHighSearchClick(bool excludeHistoryData, string nameOrCode)
        {
            // The dialog is initialised for the task's source shop and carries over the current
            // name or code and the exclude flag from the basic search.
            var fromShopId = _chooseItemService.GetFromShopId(CommonForm.GetInstance().TmpTaskid);

            HighSearchView.Intial(fromShopId, nameOrCode, excludeHistoryData);
            // The advanced-search dialog is modal, so this call blocks until it closes.
            HighSearchView.ShowDialog();
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="itemNameOrCode"></param>
        /// <param name="state"></param>
        /// <param name="shopSortIds"></param>
        /// <param name="sysSortId"></param>
        /// <param name="excludeHistoryData"></param>
        public void OnHighSearch(string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData)
        {
            var data = _chooseItemService.HighSearch(CommonForm.GetInstance().TmpTaskid, itemNameOrCode, state, shopSortIds, sysSortId, excludeHistoryData);
            View.BindGridView(data, false, string.Empty);
        }

        public void Dispose()
        {
            // Only views that were actually created are released; clearing Parent first detaches
            // the control from its host before disposal.
            if (_chooseItemView != null)
            {
                _chooseItemView.Parent = null;
                _chooseItemView.Dispose();
                _chooseItemView = null;
            }

            if (_highSearchView != null)
            {
                _highSearchView.Dispose();
                _highSearchView = null;
            }
        }

        public void ClearHistory()
        {
            // Clears history only for the current task id; the grid is not rebound here.
            _chooseItemService.ClearHistory(CommonForm.GetInstance().TmpTaskid);
        }
    }
}
