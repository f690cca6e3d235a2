/*
 * Presenter for the special ship-from info manager and its add dialog; each view is created lazily
 * with a link back to this presenter. Start binds shops of system value 51 into the main view.
 * StartAddDeliveryInfoView does the same for the add dialog and, on OK, reloads the main view with
 * all entries (shop 0, empty code) before disposing the add dialog. Queries, deletes, updates and
 * the duplicate-name check are forwarded to the service.
 */
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using IPresenter;

    public class ManageSpDeliveryInfoPresenter : IManageSpDeliveryInfoPresenter
        {
            private ManageSpDeliveryInfoView _manageSpDeliveryInfoView;
            private AddSPDeliveyInfoView _addSpDeliveryInfoView;
            private readonly IManageSpDeliveryInfoService _manageSpDeliveryInfoService;

            public ManageSpDeliveryInfoPresenter(IManageSpDeliveryInfoService manageSpDeliveryInfoService)
            {
                _manageSpDeliveryInfoService = manageSpDeliveryInfoService;
            }

            public ManageSpDeliveryInfoView View
            {
                get
                {
                    if (_manageSpDeliveryInfoView == null)
                    {
                        _manageSpDeliveryInfoView = new ManageSpDeliveryInfoView();
                        _manageSpDeliveryInfoView.Presenter = this;
                    }
                    return _manageSpDeliveryInfoView;
                }
            }

            /// <summary>
            /// Built again after each AddInfoViewDispose, so each add session gets a new dialog.
            /// </summary>
            public AddSPDeliveyInfoView addSpDeliveryInfoView
            {
                get
                {
                    if (_addSpDeliveryInfoView == null)
                    {
                        _addSpDeliveryInfoView = new AddSPDeliveyInfoView();
                        _addSpDeliveryInfoView.Presenter = this;
                    }
                    return _addSpDeliveryInfoView;
                }
            }

            /// <summary>
            /// 获取所有订单的SpDeliveryInfo
            /// </summary>
            /// <returns></returns>
            public IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code)
            {
                // StartAddDeliveryInfoView calls this with 0 and an empty code to reload the list
                // after an add.
                return _manageSpDeliveryInfoService.GetDeliveryNameList(shopid, code);
            }

            public void Start()
            {
                //绑定店铺
                IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[]{51});
                View.BindShop(shops);
                View.ShowDialog();
            }

            /// <summary>
            /// 删除相应的SpDeliveryInfo
            /// </summary>
            /// <param name="buyerNick"></param>
            /// <param name="billType"></param>
            /// <param name="shopid"></param>
            public void DeleteDeliveryInfo(string buyerNick, int billType, int shopid)
            {
                // An entry is picked out by buyer nick, bill type and shop id together.
                _manageSpDeliveryInfoService.DeleteDeliveryInfo(buyerNick, billType, shopid);
            }

            /// <summary>
            /// 更新
            /// </summary>
            /// <param name="deliveryAddress"></param>
            public void Update(Bill_deliveryAddress deliveryAddress)
            {
                _manageSpDeliveryInfoService.Update(deliveryAddress);
            }


            public void StartAddDeliveryInfoView()
            {
                //绑定店铺
                IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[]{51});
                addSpDeliveryInfoView.BindShop(shops);
                // Only OK refreshes the main list; either way the add dialog is disposed below.
                if (addSpDeliveryInfoView.ShowDialog()==System.Windows.Forms.DialogResult.OK)
                {
                    this.View.InitView(this.GetDeliveryNameList(0,""));
                    
                }
                 // Runs after every add dialog and leaves _addSpDeliveryInfoView null until the
                 // property is read again.
                 this.AddInfoViewDispose();
                
            }


            /// <summary>
            /// 释放
            /// </summary>
            public void Dispose()
            {
                _manageSpDeliveryInfoView.Presenter = null;
                _manageSpDeliveryInfoView.Dispose();
                _manageSpDeliveryInfoView = null;
            }


            /// <summary>
            /// 释放
            /// </summary>
            public void AddInfoViewDispose()
            {

                // Unlinks the add dialog from this presenter before disposing it, so a later open
                // starts from a new instance.
                _addSpDeliveryInfoView.Presenter = null;
                _addSpDeliveryInfoView.Dispose();
                _addSpDeliveryInfoView = null;
            }
            /// <summary>
            /// 半自动模式下验证是否有重复的发货人信息
            /// </summary>
            /// <param name="spName"></param>
            /// <param name="shopid"></param>
            /// <returns></returns>
            public bool CheckSpNameRepeat(string spName,int shopid)
            {
                // Passes the name and shop id to the service, which performs the duplicate check.
                return _manageSpDeliveryInfoService.CheckSpNameRepeat(spName, shopid);
                
            }
        }
}
