using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using System.Windows.Forms;
using System;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.Printer;
using Jalrero.OrderCommon.PrintInfo.Common;
using Newtonsoft.Json.Linq;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 打印对象
    /// </summary>
  public class DZMDWaybillDelivery
    {
       /// <summary>
       /// 店铺id
       /// </summary>
      public int ShopId { get; set; }
      /// <summary>
      /// 物流公司代码
      /// </summary>
      public string CPCode { get; set; }
      /// <summary>
      /// 大宗敏感物流类型  中通 大宗 敏感 敏感大宗
      /// </summary>
      public DZMDCPType DZMDCPType { get; set; }
      /// <summary>
      /// 取号链接地址
      /// </summary>
      public string BranchCode { get; set; }
      /// <summary>
      /// 大客户账号
      /// </summary>
      public List<string> CustomerCodeList { get; set; }

      /// <summary>
      /// 作废数量
      /// </summary>
      public long CancelQuantity { get; set; }  
      /// <summary>
      /// 已打印数量
      /// </summary>
      public long PrintQuantity { get; set; }
      /// <summary>
      /// 当前数量
      /// </summary>
      public long Quantity { get; set; }
      /// <summary>
      /// 国家
      /// </summary>
      public string Country { get; set; }
      /// <summary>
      /// 省
      /// </summary>
      public string Province { get; set; }
      /// <summary>
      /// 市
      /// </summary>
      public string City { get; set; }
      /// <summary>
      /// 区
      /// </summary>
      public string District { get; set; }
      /// <summary>
      /// 街道
      /// </summary>
      public string Street { get; set; }
      /// <summary>
      /// 详细地址
      /// </summary>
      public string DetailAddress { get; set; }
      /// <summary>
      /// 网点代码
      /// </summary>
      public string MailID { get; set; }
      /// <summary>
      /// 短期Token
      /// </summary>
      public string Token { get; set; }
      /// <summary>
      /// 刷新Token
      /// </summary>
      public string ReflushToken { get; set; }
    } 
    /// <summary>
    /// 收件人对象
    /// </summary>
   public class Recipient
    {
       /// <summary>
       /// 收件人姓名
       /// </summary>
       public string Name { get; set; }
       /// <summary>
       /// 手机
       /// </summary>
       public string Mobile { get; set; }
       /// <summary>
       /// 固定电话
       /// </summary>
       public string Phone { get; set; }
       /// <summary>
       /// 省
       /// </summary>
       public string Province { get; set; }
       /// <summary>
       /// 市
       /// </summary>
       public string City { get; set; }
       /// <summary>
       /// 区
       /// </summary>
       public string District { get; set; }
       /// <summary>
       /// 街道
       /// </summary>
       public string Street { get; set; }
       /// <summary>
       /// 详细地址
       /// </summary>
       public string DetailAddress { get; set; }

    }

    /// <summary>
    /// 取号核心类
    /// </summary>
   public abstract class BaseIWaybilliiGetAndPrint : IWaybilliiGetAndPrint
    {
       /// <summary>
       /// 打印进度win窗体接口
       /// </summary>
       public virtual IProgressBarView PrintProgressBarView { get; set; }
       /// <summary>
       /// 是否已启动打印
       /// </summary>
       public virtual bool IsRun { get; set; }
       /// <summary>
       /// 是否正常打印
       /// </summary>
       public virtual bool IsPrint { get; set; }
       /// <summary>
       /// 是否使用物流接口功能
       /// </summary>
       public virtual bool IsWayByIIGet { get; set; }
       /// <summary>
       /// 只取单号
       /// </summary>
       public virtual bool IsOnlyGet { get; set; }
       /// <summary>
       /// 预览单子
       /// </summary>
       public virtual bool IsPreview { get; set; }
       /// <summary>
       /// 是否拆分单子
       /// </summary>
       public virtual bool IsSplit { get; set; }
       /// <summary>
       /// 获取大客户对象模式
       /// </summary>
       public virtual bool isGetNew { get; set; }
       /// <summary>
       /// 共享运单面单模式
       /// </summary>
       public virtual bool IsShare { get; set; }
       /// <summary>
       /// 电子面单类型
       /// </summary>
       public virtual DZMDEnum DZMDEnum { get; set; }
       /// <summary>
       /// 面单大小
       /// </summary>
       public virtual PageSize PageSize { get; set; }
       /// <summary>
       /// 面单字体大小
       /// </summary>
       public virtual FontSize FontSize { get; set; }
       /// <summary>
       /// 打印小工具代码
       /// </summary>
       public virtual PrintToolEnum PrintToolEnum { get; set; }
       /// <summary>
       /// socket 类型
       /// </summary>
       public virtual SocketEnum socketenum { get; set; }
       /// <summary>
       /// 获取单号批次数
       /// </summary>
       public int waybillSuccesslCount { get; set; }
       /// <summary>
       /// 打印批次数
       /// </summary>
       public int printSuccessCount { get; set; }
       /// <summary>
       /// 工具SYSID
       /// </summary>
       public virtual int SysId { get; set; }
       /// <summary>
       /// 单子数量 订单拆分大于1
       /// </summary>
       public virtual int DocumentCount { get; set; }
       /// <summary>
       /// 总订单数
       /// </summary>
       public virtual int OrderTotalCount
       {
           get
           {
               // With split printing on and the courier's print type set to "GetMore", each order
               // counts as its number of split parcels; otherwise each entry counts once. For
               // example, two entries split into 3 and 2 give 5, not 2.
               int orderTotalCount = 0;
               // The courier code is turned into a name that forms the config keys, for example a
               // name X reads section "XPrint", key "XPrintType", with empty text as the default.
               var logisticsCompany= MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN(CpCode);
               var MELLEDORPrintConfig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", logisticsCompany + "Print", logisticsCompany + "PrintType", "");
               if (IsSplit && MELLEDORPrintConfig == "GetMore")
               {
                   foreach (var outNo in DicPrintNoAndOrderList.Keys)
                   {
                       // Only the first order in each entry's list gives the split count, so all
                       // orders under one tracking number are taken to share it.
                       orderTotalCount += (DicPrintNoAndOrderList[outNo][0].SplitNums);
                  }
               }
               else
               {
                   // One per tracking-number entry, however many orders that entry holds.
                   orderTotalCount = DicPrintNoAndOrderList.Count;
               }

               return orderTotalCount;
           }
       }
       /// <summary>
       /// 获取单号批次数量
       /// </summary>
       public virtual int BatchWaybyiiget { get; set; }
       /// <summary>
       /// TOP值偏移
       /// </summary>
       public virtual int TopOffSet { get; set; }
       /// <summary>
       /// left值偏移
       /// </summary>
       public virtual int LeftOffSet { get; set; }
       /// <summary>
       /// 物流公司代码
       /// </summary>
       public virtual string CpCode { get; set; }
       /// <summary>
       /// 物流类型
       /// </summary>
       public virtual string LogisticsServices { get; set; }
       /// <summary>
       /// 模板链接地址
       /// </summary>
       public virtual string StdtemplatesUrl { get; set; }
       /// <summary>
       /// 大客户模板链接地址
       /// </summary>
       public virtual string CustomaresUrl { get; set; }

       /// <summary>
       /// 制定打印机
       /// </summary>
       public virtual String Printer { get; set; }
       

       /// <summary>
       /// 物流单号/订单集
       /// </summary>
       public virtual Dictionary<string, List<Bill_orders>> DicPrintNoAndOrderList { get; set; }
       /// <summary>
       /// 取号时错误信息存储（货到付款的错误信息  订单号- 错误信息）
       /// </summary>
       public virtual Dictionary<string, string> OrderWabillErrors { get; set; }
       /// <summary>
       /// 打印时错误信息存储（货到付款的错误信息  订单号- 错误信息）
       /// </summary>
       public virtual Dictionary<string, string> OrderpPrintErrors { get; set; }
       /// <summary>
       /// 发件人 key-1：common key-订单号
       /// </summary>
       public virtual Dictionary<string, Bill_delivery> Consigner { get; set; }
       /// <summary>
       /// 收件人  key -订单号
       /// </summary>
       public virtual Dictionary<string, Recipient> Recipient { get; set; }
       /// <summary>
       /// 打印相关 共享单号针对数据
       /// </summary>
       public virtual Dictionary<int, DZMDWaybillDelivery> OrderRelationship { get; set; }
       /// <summary>
       /// 模板
       /// </summary>
       public virtual Sys_shipTemplate Template { get; set; }
       /// <summary>
       /// 打印使用 订单对应商品拆分数据
       /// </summary>
       public virtual Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic { get; set; }
       /// <summary>
       /// 请求中通接口对象数据
       /// </summary>
       public virtual object WaybyIIGetParameter { get; set; }
       /// <summary>
       /// 请求打印数据对象
       /// </summary>
       public virtual object PrintDataParameter { get; set; }
       /// <summary>
       /// 取物流号
       /// </summary>
       /// <param name="keyValuePairs"></param>
       /// <returns></returns>
       public virtual Dictionary<string, List<Bill_orders>> GetWaybillNumber(Dictionary<string, List<Bill_orders>> keyValuePairs)
       {
           // Returns null here; a subclass that fetches numbers gives its own result.
           return null;
       }

       /// <summary>
        /// 获取Guid
        /// </summary>
        /// <returns></returns>
       public virtual string GetGuid()
       {
           // Format "N" gives 32 hex digits with no hyphens.
           return Guid.NewGuid().ToString("N");
       }
       /// <summary>
        /// 指定打印机
        /// </summary>
        /// <returns></returns>
       public virtual string Setprinter()
       {
           return string.Empty;
       }
        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
       public virtual bool CallbackOnMessage(string message)
       {
           return true;
       }
        /// <summary> 
        /// 拼接打印数据
        /// </summary>
        /// <param name="keyValuePairs">自提类型的id对应的订单数据</param>
        /// <returns></returns>
       public virtual string AppendPrintData(IDictionary<int,List<Bill_orders>> keyValuePairs)
       {
           return string.Empty;
       }
        /// <summary>
        /// 设置打印自定义内容
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
       public virtual string GetPrintzdyValue(List<Bill_orders> orders)
       {
           return string.Empty;
       }

        /// <summary>
        /// 设置窗体提示
        /// </summary>
        /// <param name="tips"></param>
       public  virtual void SetFormTips(string tips)
        {
            // Null or empty tips are dropped, so the window keeps its last message.
            if (string.IsNullOrEmpty(tips))
            {
                return;
            }
            try
            {
                // The window may only be touched on the thread that made it, so calls from a
                // worker thread are passed over with Invoke, which waits until the message is set.
                if (this.PrintProgressBarView.ThisForm.InvokeRequired)
                {

                    this.PrintProgressBarView.ThisForm.Invoke(new SetVewMessage((msg) =>
                    {
                        PrintProgressBarView.SetMessage(msg);
                    }), tips);

                }
                else
                {
                    PrintProgressBarView.SetMessage(tips);
                }
            }
            catch (Exception ex)
            {
                // A failure to show a message is only logged, so printing goes on even if the
                // window is gone or was never set.
                Log.WriteLog("设置窗体提示异常!"+ex.Message);
                
            }
        }

        /// <summary>
        /// 设置取单进度条
        /// </summary>
        /// <param name="waybilliiGetAndPrint"></param>
        /// <param name="SuccessCount"></param>
        /// <param name="billOrders"></param>
       public virtual void SetFormtWaybillProgressBar(IWaybilliiGetAndPrint waybilliiGetAndPrint, int SuccessCount, IDictionary<string, List<Bill_orders>> billOrders, int BatchNumber,int index)
        {
            
            try
            {
                // Progress is the batch size times the batch index, for example batch size 50 at
                // index 3 shows 150 out of the total order count; the success count and order list
                // do not change it.
                if (waybilliiGetAndPrint.PrintProgressBarView.ThisForm.InvokeRequired)
                {

                    // The values passed to Invoke are not used by the delegate, which works out
                    // the same numbers again when it runs.
                    waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Invoke(new ProgressChanged(
                            (totalValue, currentValue, currentProgressInfo) =>
                        {
                            waybilliiGetAndPrint.PrintProgressBarView.SetCurrentWaybillProgress(
                                waybilliiGetAndPrint.OrderTotalCount, BatchNumber*index,"");
                        }), waybilliiGetAndPrint.OrderTotalCount, BatchNumber * index, "");

                }
                else
                {
                    waybilliiGetAndPrint.PrintProgressBarView.SetCurrentWaybillProgress(
                        waybilliiGetAndPrint.OrderTotalCount, BatchNumber * index, "");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so a failed progress update never stops fetching
                // numbers.
                Log.WriteLog("设置取号进度异常!"+ex.Message);
                
            }

        }
        /// <summary>
        /// 设置发送数据打印进度条
        /// </summary>
        /// <param name="waybilliiGetAndPrint"></param>
        /// <param name="billorders"></param>
       public virtual void SetFormtPrintProgressBar(IWaybilliiGetAndPrint waybilliiGetAndPrint, bool IsSuccess, IDictionary<int,List<Bill_orders>> billorders, int BatchNumber, int index)
        {
            try
            {
                // Failed batches leave the print progress as it was.
                if (IsSuccess) {
                    if (waybilliiGetAndPrint.PrintProgressBarView.ThisForm.InvokeRequired)
                    {

                        waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Invoke(new ProgressChanged(
                            (totalValue, currentValue, currentProgressInfo) =>
                            {
                                // The document count passed here comes from this object, not from
                                // the one given as a parameter.
                                waybilliiGetAndPrint.PrintProgressBarView.SetCurrentPrintProgress(
                                    waybilliiGetAndPrint.OrderTotalCount, BatchNumber * index, "", DocumentCount);
                            }), waybilliiGetAndPrint.OrderTotalCount, BatchNumber * index, "");

                    }
                    else
                    {
                        waybilliiGetAndPrint.PrintProgressBarView.SetCurrentPrintProgress(
                            waybilliiGetAndPrint.OrderTotalCount, BatchNumber * index, "", DocumentCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so a failed progress update never stops
                // printing.
                Log.WriteLog("设置打印进度异常!" + ex.Message);

            }
        }
    }
}
