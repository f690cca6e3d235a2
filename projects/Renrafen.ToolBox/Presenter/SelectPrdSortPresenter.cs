/*
 * Connects a product-sort picker dialog to a sort lookup service. The constructor registers this
 * presenter on the view. The two Select methods open the dialog and return the int it produces,
 * with the shop-aware variant passing a shop id as well. The list, search and id-lookup methods
 * forward their arguments unchanged to the service, so the view can fetch sort data through this
 * presenter.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool.WindowsForm;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Presenter
{
    class SelectPrdSortPresenter : Renrafen.ToolBox.IPresenter.ISelectPrdSortPresenter
    {
        private ISelectPrdSortService _selectPrdSortService = null;
        private ISelectPrdSortView _selectPrdSortView = null;
        public SelectPrdSortPresenter(ISelectPrdSortService selectPrdSortService, ISelectPrdSortView selectPrdSortView)
        {
            this._selectPrdSortService = selectPrdSortService;
            this._selectPrdSortView = selectPrdSortView;
            // Registering here is what lets the view reach GetSortList, SearchSortList and
            // GetSortById while its dialog is open.
            this._selectPrdSortView.Presenter = this;
        }

        /// <summary>
        /// 获取选定的Sort(多线程)
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public int SelectPrdSortNew(int sysId, int shopId)
        {
            // The view's return value is passed straight back; neither id is checked here.
            return _selectPrdSortView.ShowUseDialogNew(sysId, shopId);
            
        }

        /// <summary>
        /// 获取选定的Sort
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public int SelectPrdSort(int sysId)
        {
            // Same as SelectPrdSortNew but without a shop id, so the dialog gets only the platform
            // id.
            return _selectPrdSortView.ShowUseDialog(sysId);
        }

        /// <summary>
        /// 获取指定平台和父节点的Sort列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            // Thin pass-through: any filtering by platform and parent node is done by the service.
            return _selectPrdSortService.GetSortList(sysId, parentId);
        }

        /// <summary>
        /// 获取指定平台和父节点的Sort列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId)
        {
            // Same as GetSortList with an extra shop id, which goes to the service's separate
            // GetSortListNew method.
            return _selectPrdSortService.GetSortListNew(sysId, parentId, shopId);

        }
        /// <summary>
        /// 在指定平台搜索含有关键字的Sort
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortNameKey"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            // The keyword is forwarded as given; behaviour on a null or empty key is left to the
            // service.
            return _selectPrdSortService.SearchSortList(sysId, sortNameKey);
        }

        /// <summary>
        /// 按照分类Id查找分类
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return _selectPrdSortService.GetSortById(sortId);
        }
    }
}
