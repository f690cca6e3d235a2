// ManageShortTitlePresenter: this tool's copy of the Mengtui tool's presenter of the same name (part 245), which no part of this tool holds (this
// tool's daos and services are that tool's copies), with the members this tool's ManageShortTitleService offers, for this tool's shops.
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Presenter
{
    /// <summary>
    /// 管理商品简称页面操作
    /// </summary>
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        /// <summary>
        /// Created lazily and reused; Dispose clears the field so the next access builds a new
        /// view.
        /// </summary>
        public ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView = new ManageShortTitleView
                        {
                            Present = this
                        };
                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            // Only this tool's shops (Vipshop) are offered.
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { jalrero.VPHOrderPrint.Common.SysHelper.CurrSysId });
            View.BindShop(list);
            // Blocks until the dialog closes, so Dispose is only safe after Start returns.
            View.ShowDialog();
        }

        /// <summary>
        /// 获取方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="dicShop"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string>dicShop)
        {
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update(product);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }


        public void Dispose()
        {
            // Unhooks the presenter before disposing the view; this throws if View was never read,
            // since the field is then still null.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }
    }
}
