/*
 * Shows the order-download dialog for a shop and reports the outcome to its caller. Start resets
 * the downloaded count and the started flag, fills the view with shops, order codes and the
 * condition presenter's panel, and shows the view modally. After the dialog closes, Start returns
 * whether a download was started and, through the out parameter, the success counts summed from
 * progress events. The service's progress, init and end events, wired in the constructor, drive
 * the progress bar and the finish display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.View;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.Common.DownloadResult;

namespace jalrero.DDDDOrderPrint.Presenter
{
public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
{
    #region 变量声明
    private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
    private IOrderListService _orderListService;
    /// <summary>
    /// Set by DownLoadOfOrderDetail and returned by Start once the modal dialog closes.
    /// </summary>
    private bool _isStart { get; set; }
    /// <summary>
    /// Running total of sucCount from progress events, copied to Start's out parameter.
    /// </summary>
    private int _downloadNum = 0;
    private DownloadOfOrderDetailView _downloadOfOrderDetailView;
    private IOrderConditionPrensernter _orderConditionPrensernter;
    #endregion

    #region 构造函数
    public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService, IOrderListService orderListService)
    {
        _downloadOfOrderDetailService = downloadOfOrderDetailService;
        _orderListService = orderListService;
        //订阅服务机
        _downloadOfOrderDetailService.ProgressChanged += new DownloadDetailProgressChanged(_downloadOfOrderDetailService_ProgressChanged);
        _downloadOfOrderDetailService.DownloadEnded += new DownloadOrderEnded(_downloadOfOrderDetailService_DownloadEnded);
        _downloadOfOrderDetailService.InitProgressBared += new InitProgressBar(_downloadOfOrderDetailService_InitProgressBared);

        RegisterService(_downloadOfOrderDetailService);
    }
    #endregion

    #region 属性
    public DownloadOfOrderDetailView View
    {
        get
        {
            if (_downloadOfOrderDetailView == null)
            {
                _downloadOfOrderDetailView = new DownloadOfOrderDetailView();
                _downloadOfOrderDetailView.Prensernter = this;
                
            }
            return _downloadOfOrderDetailView;
        }
        set
        {
            _downloadOfOrderDetailView = value;
        }
    }

    public IOrderConditionPrensernter OrderConditionPrensernter
    {
        get
        {
            if (_orderConditionPrensernter == null)
            {
                _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
            }
            return _orderConditionPrensernter;
        }
        set
        {
            _orderConditionPrensernter = value;
        }
    }

    #endregion

    #region IDownloadOfOrderDetailPresenter 成员
    /// <summary>
    /// 界面调用此方法，开始下载
    /// </summary>
    /// <param name="orderCodes"></param>
    /// <param name="shopId"></param>
    /// <param name="downloadNum">下载订单数</param>
    /// <returns></returns>
    public bool Start(string orderCodes, int shopId,bool autoCloseWindow,string shopCode, out int downloadNum)
    {

        // Reset before the dialog is shown, so each Start reports only its own session.
        _downloadNum = 0;
        _isStart = false;
        IList<BeanWithImg> itemList = _downloadOfOrderDetailService.GetShop();
        View.InitOrderCodes(orderCodes, autoCloseWindow);
        View.InitialView(itemList, OrderConditionPrensernter.DisplayView, shopId,shopCode);
        View.HiddenProgressBar();
        View.ShowDialog();
        downloadNum = _downloadNum;
        return _isStart;
    }


    /// <summary>
    /// 界面调用方法结束下载
    /// </summary>
    public void Stop()
    {
        _downloadOfOrderDetailService.Stop();
    }

    /// <summary>
    /// 处理资源占用
    /// </summary>
    public void Dispose()
    {
        _downloadOfOrderDetailView.Dispose();
        // Nulling the field lets the View getter build a new form on the next Start.
        _downloadOfOrderDetailView = null;
    }
    #endregion

    #region 方法实现
    public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
    {
        _isStart = true;
        // Both branches finish with a failCount of 0. A failed total query reports its message
        // right away, and a successful one also ends here, with the totals taken from the message.
        DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
        if (!message.IsOk)
        {
            _downloadOfOrderDetailService_DownloadEnded(message, 0);
            return;
        }



        _downloadOfOrderDetailService_DownloadEnded(message,0);        
    }

    private void _downloadOfOrderDetailService_DownloadEnded(DownloadMessage message, int failCount)
    {

        // smsModifyPrice is true whenever the stored PDDFailCode user setting is non-empty; an
        // empty string is the default.
        string failCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDFailCode", "PDDCode", "");
        bool smsModifyPrice = false;
        if (string.IsNullOrEmpty(failCode))
        {
            smsModifyPrice = false;
        }
        else
        {
            smsModifyPrice = true;
        }



        View.DownloadFinish(DataConvert.ToInt(message.SuceesTotal), DataConvert.ToInt(message.TotalResults),failCount, smsModifyPrice);
        // The uploaded total is successes plus failCount; for example, 8 successes and 2 failures
        // upload 10, 8 and 2.
        ToolServer.RenrafenData.UploadFunDataNum("DDDDOrderPrint", "下载订单数量", DataConvert.ToInt(message.SuceesTotal)+failCount, DataConvert.ToInt(message.SuceesTotal), failCount, DateTime.Now);
     
    }


    void _downloadOfOrderDetailService_ProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
    {
        // Adds up the per-page successes; for example, pages reporting 20 and 15 give 35.
        _downloadNum += sucCount;
        View.SetCurrentProgress(page, pageSize, downloadedCount, downloadProgressInfo);
    }

    void _downloadOfOrderDetailService_InitProgressBared(int count)
    {
        View.InitialProgressBar("正在下载订单", count, 0);
    }

    #endregion

    public bool Check()
    {
        return OrderConditionPrensernter.Check();
    }

    /// <summary>
    /// 新增并刷新店铺
    /// </summary>
    public void CreateNewShop()
    {
        // Snapshot taken before adding, so it can be compared with the list afterwards to find the
        // new shop.
        IList<BeanWithImg> itemList = _downloadOfOrderDetailService.GetShop();
        
        //添加新店铺
        bool isExcNetGetGW = ToolServer.ShopData.AddNewShopBySys(new int[] { 57 });

        // When adding a shop does not report success, the view is left unchanged.
        if (!isExcNetGetGW)
        {
            return;
        }

        IList<BeanWithImg> itemListNew = _downloadOfOrderDetailService.GetShop();

        BeanWithImg itemNew = new BeanWithImg();
        bool alreadyListed = false;

        // Picks the first shop in the new list whose Value does not appear in the old list,
        // comparing Value with ==. The view then selects that shop.
        foreach (BeanWithImg item in itemListNew)
        {
            alreadyListed = false;

            for (int n = 0; n < itemList.Count; n++)
            {
                if (item.Value == itemList[n].Value)
                {
                    alreadyListed = true;
                    break;
                }
            }

            if (!alreadyListed)
            {
                itemNew = item;
                break;
            }
        }

        if (itemNew != null)
        {
            View.RefreshShop(itemListNew, DataConvert.ToInt(itemNew.Value));
        }
        else
        {
            View.RefreshShop(itemListNew, 0);
        }

    }

    public OrderConditionEntity GetConditionValue(int shopId)
    {
        // Looks up the shop only to read its Sysid, which selects the conditions the condition
        // presenter returns.
        Renrafen.ToolBox.DbEntity.Sys_shop shop = _downloadOfOrderDetailService.GetShop(shopId);
        return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
    }

    public IList<Bill_MallMaskShop> GetMallMaskShop()
    {
      return  _orderListService.GetMallMaskShop();
    }
}
}
