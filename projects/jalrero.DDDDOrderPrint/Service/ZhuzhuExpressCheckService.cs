/*
 * Works with the KdSDK express service. UpdateLogisticsNos uploads a batch of tracking numbers for
 * one company and reports success as a bool, with the reason in message. GetZhuzhuExpressData
 * queries each tracking number, grouped by company, and turns the replies into
 * ZhuzhuExpressMessageData rows. Empty input yields the "运单号为空" message or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using KDSDK;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using KD.response;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ZhuzhuExpressCheckService : IZhuzhuExpressCheckService, IServiceBase
    {
        /// <summary>
        /// 查件上传
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message)
        {
            bool b = false;
            if (LogisticsNos != null && LogisticsNos.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // Joins the non-empty numbers with commas and trims the trailing comma, so A,
                // empty, B give "A,B". If every entry is empty the joined text is empty and
                // nothing is sent.
                foreach (string s in LogisticsNos)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        sb.Append(s + ",");
                    }
                }
                string logisticsNos = sb.ToString().Trim(',');
                if (!string.IsNullOrEmpty(logisticsNos))//运单号不为空
                {
                    #region 真正上传
                    int i;
                    // At most two attempts, and only a null response leads to a retry. Any
                    // non-null response ends the loop: Code "1" counts as success with an empty
                    // message, and any other code returns false with the service's Msg.
                    for (i = 0; i < 2; i++)
                    {
                        YunZhuZhuFlCreateResponse result = KdSDK.GetKdExpressMessage.YunZhuZhuFlCreate(renrafenUserName, zffs, companyVale, logisticsNos, appid);
                        if (result != null)
                        {
                            if (result.Code != "1")
                            {
                                message = result.Msg;
                                break;
                            }
                            else
                            {
                                message = "";
                                b = true;
                                break;
                            }
                        }
                    }
                    // i reaches 2 only when both attempts returned null.
                    if (i == 2)
                    {
                        message = "上传失败！";
                    }
                    #endregion
                }
                else//运单号为空不用查
                {
                    message = "运单号为空";
                }
            }
            else
            {

                message = "运单号为空";
            }
            return b;
        }
        /// <summary>
        /// 查件的时候处理物流公司和快递单号
        /// </summary>
        /// <param name="dicOrder"></param>
        /// <returns></returns>
        public IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            IList<ZhuzhuExpressMessageData> messageData = new List<ZhuzhuExpressMessageData>();
            if (dicOrder != null && dicOrder.Count > 0)
            {
                foreach (string logisticsCompay in dicOrder.Keys)
                {
                    // Companies with an empty name or a null or empty number list are skipped.
                    if (!string.IsNullOrEmpty(logisticsCompay) && dicOrder[logisticsCompay] != null && dicOrder[logisticsCompay].Count > 0)
                    {
                        foreach (string logisticsNo in dicOrder[logisticsCompay])
                        {
                            try
                            {
                                // One query per tracking number. A null reply, a null Msg or a
                                // thrown error is logged and that number is skipped, so the result
                                // can hold fewer rows than numbers given, kept in query order.
                                YunZhuZhuFlQueryResponse result = KdSDK.GetKdExpressMessage.YunZhuZhuFlQuery(logisticsCompay, logisticsNo);

                                if (result != null && result.Msg != null)
                                {
                                    ZhuzhuExpressMessageData data = new ZhuzhuExpressMessageData();
                                    data.ExpressState = result.Msg.Wuliuzhuangtai;
                                    data.Logisticscompany = logisticsCompay;
                                    data.Logisticsno = logisticsNo;
                                    // The latest trace text has its <i> tags removed and each |
                                    // replaced by a colon, so "<i>a</i>|b" becomes "a:b". The
                                    // detailed trace is kept as received.
                                    data.Message = string.IsNullOrEmpty(result.Msg.Zuihouwuliu) ? "" : result.Msg.Zuihouwuliu.Replace("<i>", "").Replace("</i>", "").Replace("|", ":");
                                    data.LongMessage = result.Msg.Xiangxiwuliu;
                                    data.Time = result.Msg.Zuixinshijian;
                                    messageData.Add(data);
                                }
                                else
                                {
                                    Log.WriteLog("运单号：" + logisticsNo + "查询失败");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
            return messageData;

        }
    }
}
