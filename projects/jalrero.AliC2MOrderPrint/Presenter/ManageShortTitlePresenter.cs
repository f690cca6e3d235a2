/*
 * Backs the short-title management dialog. Start fills the view's shop list with shops of system
 * value 51 and shows it modally. While it is open, the view calls back to query order products,
 * delete orders and update products, and each call is forwarded to the short-title service.
 * Dispose detaches and releases the lazily created view, which the getter builds again on next
 * access.
 */
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using IPresenter;

    public class ManageShortTitlePresenter : IManageShortTitlePresenter
        {
            private ManageShortTitleView _manageShortTitleView;
            private readonly IManageShortTitleService _manageShortTitleService;

            public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
            {
                _manageShortTitleService = manageShortTitleService;
            }

            public ManageShortTitleView View
            {
                get
                {
                    if (_manageShortTitleView == null)
                    {
                        _manageShortTitleView = new ManageShortTitleView();
                        // Link back that lets the view call the methods below.
                        _manageShortTitleView.Present = this;
                    }
                    return _manageShortTitleView;
                }
            }


            public void Start()
            {
                //绑定店铺
                IList<Renrafen.CommonUtil.BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[]{51});
                View.BindShop(shops);
                View.ShowDialog();
            }

            /// <summary>
            /// 查询订单货品
            /// </summary>
            /// <param name="id"></param>
            /// <param name="code"></param>
            /// <param name="dicShop"></param>
            /// <returns></returns>
            public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
            {
                // dicShop is filled by the service and passed straight through the out parameter.
                return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
            }

        

            /// <summary>
            /// 根据订单ID删除订单
            /// </summary>
            /// <param name="id"></param>
            public void DeleteOrder(int id)
            {
                _manageShortTitleService.DeleteOrder(id);
            }

            /// <summary>
            /// 更新一条货品信息
            /// </summary>
            /// <param name="product"></param>
            public void Update(Bill_orderProduct product)
            {
                _manageShortTitleService.Update(product);

            }

            /// <summary>
            /// 更新整条货品信息
            /// </summary>
            /// <param name="product"></param>
            /// <param name="isDel"></param>
            public void Update(Bill_orderProduct product,bool isDel)
            {
                // The overload that carries the isDel flag; the one-argument Update calls the
                // service without it.
                _manageShortTitleService.Update(product,isDel);
            }

     

      

            /// <summary>
            /// 释放
            /// </summary>
            public void Dispose()
            {
                // Clears the view's link to this presenter before disposing it, then drops the
                // field so the View getter makes a fresh view next time.
                _manageShortTitleView.Present = null;
                _manageShortTitleView.Dispose();
                _manageShortTitleView = null;
            }

        }
}
