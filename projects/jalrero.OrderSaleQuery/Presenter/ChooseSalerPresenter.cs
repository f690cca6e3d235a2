/*
 * Links a seller-choice user control to its services. Start attaches the control, passed as a
 * general XtraUserControl, and records the shop ids, which later go to the different-people
 * chooser. The SaveOrder overloads let the control fill orders from its inputs, and two of them
 * pass the result to the service for saving. Address lookups and choosers are forwarded to the
 * delivery and different-people presenters.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using System.Data;

namespace jalrero.OrderSaleQuery.Presenter
{
  public class ChooseSalerPresenter:IChooseSalerPresenter
  {
    private readonly IChooseSalerService _chooseSalerService;

    private readonly IManageDeleveryPresenter _manageDeleveryPresenter;

    private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;

    private ChooseSalerView View { get; set; }

    /// <summary>
    /// 店铺标识
    /// </summary>
    private IList<int> shopIdList;
    public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter,IChooseSalerService chooseSalerService,IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
    {
        _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
      _manageDeleveryPresenter = manageDeleveryPresenter;
      _chooseSalerService = chooseSalerService;
    }


    public void Start(XtraUserControl chooseSalerView,IList<int> shopIdList)
    {
        this.shopIdList = shopIdList;
      // The cast gives null for any other control type, in which case no presenter link or
      // initialisation happens.
      View = chooseSalerView as ChooseSalerView;
      if (View != null)
      {
        View.Presenter = this;
        View.InitalView(shopIdList);
      }
    }

    public void ChooseDiffPeople(ref Bill_deliveryAddress billDeliveryAddress)
    {
      _chooseDiffPeoplePresenter.Start(out billDeliveryAddress,shopIdList);
    }
    public DataTable GetShopDefault(int shopId)
    {
        return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
    }

    public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
    {
        return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
    }
    public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(
      Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
    {
      // The control builds the order list from the nested map, the list is saved, and the same map
      // object comes back to the caller.
      IList<Bill_order> list = View.GetOrder(printNameAndSinglePrintInfo);
      _chooseSalerService.SaveOrder(list);
      return printNameAndSinglePrintInfo;
    }

    public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
    {
      IList<Bill_order> list = View.GetOrder(orderList);
      // With isSave false, the control's filled list comes back unsaved.
      if (isSave)
      {
        _chooseSalerService.SaveOrder(list);
      }
      return list;
    }

    public Dictionary<string, IList<Bill_order>>
      SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
    {
      // Unlike the other overloads, this one saves nothing; the control's result is returned as
      // is.
      return View.GetOrder(dicPrintNoAndOrderList);
    }

    public string Check()
    {
      return View.Check();
    }

    public void Dispose()
    {
    }


    public void OnChooseDeliver(ref Bill_deliveryAddress bill, int sysId)
    {
      // The delivery chooser writes its result into bill and is disposed right after each use.
      _manageDeleveryPresenter.Start(out bill);
      _manageDeleveryPresenter.Dispose();
    }

    /// <summary>
    /// 得到系统默认的收货地址
    /// </summary>
    /// <returns></returns>
    public Bill_deliveryAddress GetDefaultAddress()
    {
      return _chooseSalerService.GetDefaultAddress();
    }
    /// <summary>
    /// 根据ｉｄ查找收货地址
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Bill_deliveryAddress GetDeliveryAddress(int id)
    {
      return _chooseSalerService.GetDeliveryAddress(id);
    }
  }
}
