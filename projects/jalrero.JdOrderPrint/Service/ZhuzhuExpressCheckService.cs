// ZhuzhuExpressCheckService: no part of this tool holds it; written after the Kuaishou order tool's ZhuzhuExpressCheckService (projects/jalrero.KSOrderPrint/Service/ZhuzhuExpressCheckService.cs), in this tool's namespace.
namespace jalrero.JdOrderPrint.Service
{
    using jalrero.JdOrderPrint.DbEntity;
    using jalrero.JdOrderPrint.IService;
    using KD.response;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    public class ZhuzhuExpressCheckService : IZhuzhuExpressCheckService, IServiceBase
    {
        public ZhuzhuExpressCheckService()
        {
            
        }

        /// <summary>
        /// Uploads the non-empty tracking numbers as one comma-joined string, e.g. ["A", "", "B"]
        /// becomes "A,B". Returns true only when the service answers Code "1"; message holds the
        /// failure text.
        /// </summary>
        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message)
        {
            bool isUpdated = false;
            if (LogisticsNos != null && LogisticsNos.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach (string s in LogisticsNos)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        builder.Append(s + ",");
                    }
                }
                // Removes the trailing comma left by the loop above.
                string datas = builder.ToString().Trim(new char[] { ',' });
                if (!string.IsNullOrEmpty(datas))
                {
                    int i = 0;
                    // Only a null response is retried, at most twice. Any non-null reply, success
                    // or error, ends the loop.
                    for (; i < 2; i++)
                    {
                        YunZhuZhuFlCreateResponse re = KdSDK.GetKdExpressMessage.YunZhuZhuFlCreate(renrafenUserName, zffs, companyVale, datas, appid);
                        if (re != null)
                        {
                            if (re.Code != "1")
                            {
                                message = re.Msg;
                                break;
                            }
                            else
                            {
                                message = "";
                                isUpdated = true;
                                break;
                            }
                        }
                    }
                    // i reaches 2 only when both attempts returned null.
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
            return isUpdated;
        }

        /// <summary>
        /// Queries each tracking number separately for each company key. Failed or empty replies
        /// are logged and skipped, so the result may hold fewer entries than were asked for.
        /// </summary>
        public IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            IList<ZhuzhuExpressMessageData> ExpressList = new List<ZhuzhuExpressMessageData>();
            if (dicOrder != null && dicOrder.Count > 0)
            {
                foreach (string c in dicOrder.Keys)
                {
                    if (!string.IsNullOrEmpty(c) && dicOrder[c] != null && dicOrder[c].Count > 0)
                    {
                        foreach (string s in dicOrder[c])
                        {
                            try
                            {
                                YunZhuZhuFlQueryResponse response = KdSDK.GetKdExpressMessage.YunZhuZhuFlQuery(c, s);
                                if (response != null && response.Msg != null)
                                {
                                    ZhuzhuExpressMessageData data = new ZhuzhuExpressMessageData();
                                    data.ExpressState = response.Msg.Wuliuzhuangtai;
                                    data.Logisticscompany = c;
                                    data.Logisticsno = s;
                                    // The <i> tags are stripped and "|" becomes ":" in the
                                    // latest-status text; an empty status becomes "".
                                    data.Message = string.IsNullOrEmpty(response.Msg.Zuihouwuliu) ? "" : response.Msg.Zuihouwuliu.Replace("<i>", "").Replace("</i>", "").Replace("|", ":");
                                    data.LongMessage = response.Msg.Xiangxiwuliu;
                                    data.Time = response.Msg.Zuixinshijian;
                                    ExpressList.Add(data);
                                }
                                else
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("运单号：" + s + "查询失败");
                                }
                            }
                            catch (Exception ex)
                            {
                                Renrafen.CommonUtil.Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
            return ExpressList;
        }
    }
}
