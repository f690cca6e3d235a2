/*
 * Shows the library products of one task filtered by an upload state, and forwards property edits
 * and deletions to the product-list presenter. The service is injected through the constructor and
 * registered. Start remembers the task and lists it with upload state 0. Query lists the same
 * remembered task with another state, so Start has to run before Query. Each listing asks the
 * service for view entities and hands them to the lazily created view, which is linked back to
 * this presenter. The product-list presenter is fetched from ObjectGetter on first use and given
 * this presenter's ToolCode.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.View;
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;



namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    public class UploadTmallProductResultListPresenter : CommonBasePresenter,IUploadTmallProductResultListPresenter
    {
        public UploadTmallProductResultListPresenter(IShowTmallProductListService showTmallProductListService) 
        {
            _showTmallProductListService = showTmallProductListService;
            RegisterService(_showTmallProductListService); 
        }
        private IShowTmallProductListPresenter _showTmallProductListPresenter;
        /// <summary>
        /// 显示页面
        /// </summary>
        private UploadTmallProductResultListView _uploadTmallProductResultListView = null;
        public UploadTmallProductResultListView UploadTmallProductResultListView
        {
            get
            {
                if (_uploadTmallProductResultListView == null)
                {
                    // Created on first access and linked back to this presenter, so the view can
                    // call Query, MofifyProductProperty and OnDeleteProduct.
                    _uploadTmallProductResultListView = new UploadTmallProductResultListView();
                    _uploadTmallProductResultListView.UploadTmallProductResultListPresenter = this;
                }

                return _uploadTmallProductResultListView;
            }
            // Setting null makes the next read create a new view through the getter.
            set { _uploadTmallProductResultListView = value; }
        }

        /// <summary>
        /// Service公共层
        /// </summary>
        private IShowTmallProductListService _showTmallProductListService = null;


        /// <summary>
        /// 后台参数
        /// </summary>
        private Sp_task _spTask = null;

        /// <summary>
        /// 产品列表Presenter
        /// </summary>
        public IShowTmallProductListPresenter ShowTmallProductListPresenter
        {
            get
            {
                if (_showTmallProductListPresenter == null)
                {
                    // Fetched only once; later calls reuse the same instance, which carries the
                    // ToolCode this presenter had at that moment.
                    _showTmallProductListPresenter = ObjectGetter.GetPresenter<IShowTmallProductListPresenter>();
                    _showTmallProductListPresenter.ToolCode = this.ToolCode;
                }
                return _showTmallProductListPresenter;
            }
        }

        #region IUploadTmallProductResultListPresenter 成员
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="spTask"></param>
        public void Start(Sp_task spTask)
        {
            // The task is kept so that Query can list it again later without being given it.
            this._spTask = spTask;
         // The first listing always uses upload state 0; Query can change the filter afterwards.
         ShowFailProductList(spTask, 0);
        }

        /// <summary>
        /// 显示上传
        /// </summary>
        /// <param name="spTask"></param>
        /// <param name="uploadState"></param>
        public void  ShowFailProductList(Sp_task spTask, int uploadState)
        {
            
        IList<ViewEntity.ShowTmallProductListViewEntity> cpItemList = _showTmallProductListService.GetTmallProductFailListViewEntityList(spTask, uploadState);
       	// The result is handed to the view as is; this presenter keeps no copy of the listed rows.
       	UploadTmallProductResultListView.ShowShowTmallProductListResult(cpItemList);

        }
        /// <summary>
        /// 是否上传成功
        /// </summary>
        /// <param name="uploadState"></param>
        public void Query(int uploadState)
        {
            // Relies on the task stored by Start; until Start runs, _spTask is still null.
            ShowFailProductList(this._spTask, uploadState);
        }

        /// <summary>
        /// 显示页面
        /// </summary>
        public UserControl DisplayView
        {
            // Reading this property creates the view if none exists yet.
            get { return UploadTmallProductResultListView; }
        }
        #endregion
        /// <summary>
        /// 修改产品属性
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="id"></param>
        public void MofifyProductProperty(IList<int> idList, int id)
        {
            // Passed through unchanged; the product-list presenter does the editing.
            ShowTmallProductListPresenter.MofifyProductProperty(idList, id);
        }
        /// <summary>
        /// 删除产品
        /// </summary>
        /// <param name="idList"></param>
        public void OnDeleteProduct(IList<int> idList)
        {
            // Passed through unchanged; this presenter does not refresh its own list afterwards.
            ShowTmallProductListPresenter.OnDeleteProduct(idList);

        }
    }
}
