/*
 * Sends batches of tracking numbers to the express-tracking service through
 * KdSDK.GetKdExpressMessage and queries their tracking state. UpdateLogisticsNos joins the
 * non-empty numbers into one comma-separated string and makes one create call. It reports the
 * outcome through its return value and the ref message. GetZhuzhuExpressData walks a map from
 * company value to tracking numbers and queries each number on its own. It turns each answer into
 * a ZhuzhuExpressMessageData record, logging and skipping numbers that fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Map;
using Pdd.Api.Util.RPC;
using Pdd.Api.Request;

namespace jalrero.MTOrderPrint.Service
{
    public class ZhuzhuExpressCheckService : IZhuzhuExpressCheckService, IServiceBase
    {
        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid,ref string message)
        {
            bool isSucceed = false;
            if (LogisticsNos != null && LogisticsNos.Count > 0)
            {
                StringBuilder LogisticsNosStr = new StringBuilder();
                foreach (string logisticsno in LogisticsNos)
                {
                    if (!string.IsNullOrEmpty(logisticsno))
                    {
                        LogisticsNosStr.Append(logisticsno + ",");
                    }
                }

                // Example: "A", null, "B" give "A,B". A list with only null or empty entries gives
                // "", which is reported the same way as an empty list.
                string logisticNos = LogisticsNosStr.ToString().Trim(',');

                if (!string.IsNullOrEmpty(logisticNos))
                {
                    int i = 0;
                    // A second call is made only when the first returns null. Exceptions from the
                    // SDK are not caught here and go to the caller.
                    for (; i < 2; i++)
                    {
                        KD.response.YunZhuZhuFlCreateResponse response = KdSDK.GetKdExpressMessage.YunZhuZhuFlCreate(renrafenUserName, zffs, companyVale, logisticNos, appid);

                        if (response != null)
                        {
                            // Only Code "1" counts as success; any other code passes the service's
                            // Msg back through message.
                            if (response.Code != "1")
                            {
                                message = response.Msg;
                            }
                            else
                            {
                                message = "";
                                isSucceed = true;

                            }
                            break;

                        }
                    }
                    // i only reaches 2 when both calls returned null, since any non-null response
                    // breaks out first with i at 0 or 1.
                    if (i == 2)
                    {
                        message = "上传失败！";
                    }
                }
                else
                {
                    message = "运单号为空";
                }
            }
            else
            {
                message = "运单号为空";
            }

            return isSucceed;
        }


        public IList<jalrero.MTOrderPrint.DbEntity.ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            IList<jalrero.MTOrderPrint.DbEntity.ZhuzhuExpressMessageData> zhuzhuExpressList = new List<jalrero.MTOrderPrint.DbEntity.ZhuzhuExpressMessageData>();
            // Always returns a list, which is empty when the map is null or empty or no query
            // succeeds.
            if (dicOrder != null && dicOrder.Count > 0)
            {
                foreach (string companyVale in dicOrder.Keys)
                {
                    // Skips companies with an empty key or no numbers. Entries inside a list are
                    // passed to the query as they are.
                    if (!string.IsNullOrEmpty(companyVale) && dicOrder[companyVale] != null && dicOrder[companyVale].Count > 0)
                    {
                        foreach (string logisticsno in dicOrder[companyVale])
                        {
                            try
                            {

                                KD.response.YunZhuZhuFlQueryResponse response = KdSDK.GetKdExpressMessage.YunZhuZhuFlQuery(companyVale, logisticsno);
                                if (response != null && response.Msg != null)
                                {
                                    jalrero.MTOrderPrint.DbEntity.ZhuzhuExpressMessageData zhuzhuExpressMessage = new jalrero.MTOrderPrint.DbEntity.ZhuzhuExpressMessageData();
                                    zhuzhuExpressMessage.ExpressState = response.Msg.Wuliuzhuangtai;
                                    zhuzhuExpressMessage.Logisticscompany = companyVale;
                                    zhuzhuExpressMessage.Logisticsno = logisticsno;
                                    // Strips <i> and </i> and turns "|" into ":", so "<i>a</i>|b"
                                    // becomes "a:b". A null or empty value becomes "".
                                    zhuzhuExpressMessage.Message = string.IsNullOrEmpty(response.Msg.Zuihouwuliu) ? "" : response.Msg.Zuihouwuliu.Replace("<i>", "").Replace("</i>", "").Replace("|", ":");
                                    zhuzhuExpressMessage.LongMessage = response.Msg.Xiangxiwuliu;
                                    zhuzhuExpressMessage.Time = response.Msg.Zuixinshijian;
                                    zhuzhuExpressList.Add(zhuzhuExpressMessage);

                                }
                                else
                                {
                                    Log.WriteLog("运单号：" + logisticsno + "查询失败");
                                }
                            }
                            catch (Exception ex)
                            {

                                // Each number is queried in its own try, so one failure does not
                                // stop the rest.
                                Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
            return zhuzhuExpressList;
        }
    }
}
