/*
 * Uploads waybill numbers for a logistics company and queries the latest tracking state for
 * waybills through KdSDK. The upload joins the numbers into one comma-separated request, retries
 * once only when no response comes back, and returns success together with a message through a ref
 * parameter. The query takes a map from company to waybill numbers, calls the SDK once per number,
 * and builds a ZhuzhuExpressMessageData for each answer, skipping and logging those that fail, so
 * the result can be shorter than the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using KD.response;
using KdSDK;
using Renrafen.ToolBox.Common;
using JALDATRO.Response;
using Renrafen.ToolBox.DbEntity;
using JALDATRO.Request;
using Newtonsoft.Json;

namespace jalrero.PDDOrderPrint.Service
{
    public class ZhuzhuExpressCheckService : IZhuzhuExpressCheckService, IServiceBase
    {
        #region 批量上传运单号
        /// <summary>
        /// Returns true only when the service answers with code "1"; message is then empty,
        /// otherwise it carries the service's message, "上传失败！" after two missing responses, or
        /// "运单号为空" when no usable number is given.
        /// </summary>
        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message)
        {
            bool done = false;
            if (LogisticsNos != null && LogisticsNos.Count > 0)
            {
                StringBuilder sbLogisticsNos = new StringBuilder();
                foreach (string LogisticsNo in LogisticsNos)
                {
                    if (!string.IsNullOrEmpty(LogisticsNo))
                    {
                        sbLogisticsNos.Append(LogisticsNo + ",");
                    }
                }
                // Empty entries are skipped and trailing commas trimmed; for example, "A1", "" and
                // "B2" give "A1,B2".
                string sdata = sbLogisticsNos.ToString().Trim(',');
                if (!string.IsNullOrEmpty(sdata))
                {
                    int i = 0;
                    do
                    {
                        YunZhuZhuFlCreateResponse response = KdSDK.GetKdExpressMessage.YunZhuZhuFlCreate(renrafenUserName, zffs, companyVale, sdata, appid);
                        // Any response, successful or not, ends the loop; only a null response
                        // leads to the second and last try.
                        if (response != null)
                        {
                            if (response.Code != "1")
                            {
                                message = response.Msg;
                            }
                            else
                            {
                                message = "";
                                done = true;
                            }
                            break;
                        }
                        i++;
                        // Set after the second null response, just before the loop condition ends
                        // the loop.
                        if (i == 2)
                        {
                            message = "上传失败！";
                        }
                    }
                    while (i < 2);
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

            return done;
        }
        #endregion


        /// <summary>
        /// 1:调用物流平台查询物流状态的详细信息
        /// 2：组装一个物流对象
        /// 3：返回一个物流集合。
        /// </summary>
        /// <param name="dicOrder"></param>
        /// <returns></returns>
        public IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            IList<ZhuzhuExpressMessageData> listZhuzhuinfo = new List<ZhuzhuExpressMessageData>();
            if (dicOrder != null && dicOrder.Count > 0)
            {
                //查询物流状态的详细信息
                foreach (string key in dicOrder.Keys)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (dicOrder[key] != null && dicOrder[key].Count > 0)
                        {
                            foreach (string logNo in dicOrder[key])
                            {
                                try
                                {
                                    // Each waybill is queried separately under its company key;
                                    // one failing call is logged and the loop moves on to the next
                                    // number.
                                    KD.response.YunZhuZhuFlQueryResponse response = KdSDK.GetKdExpressMessage.YunZhuZhuFlQuery(key, logNo);

                                    if (response != null && response.Msg != null)
                                    {
                                        //数据组装成物流对象
                                        ZhuzhuExpressMessageData zhuzhuinfo = new ZhuzhuExpressMessageData();
                                        zhuzhuinfo.ExpressState = response.Msg.Wuliuzhuangtai;
                                        zhuzhuinfo.Logisticscompany = key;
                                        zhuzhuinfo.Logisticsno = logNo;
                                        // The italic tags are removed and each "|" becomes ":", so
                                        // "a|b" is shown as "a:b"; a null or empty value becomes
                                        // an empty string.
                                        zhuzhuinfo.Message = string.IsNullOrEmpty(response.Msg.Zuihouwuliu) ? "" : response.Msg.Zuihouwuliu.Replace("<i>", "").Replace("</i>", "").Replace("|", ":");
                                        zhuzhuinfo.LongMessage = response.Msg.Xiangxiwuliu;
                                        zhuzhuinfo.Time = response.Msg.Zuixinshijian;
                                        listZhuzhuinfo.Add(zhuzhuinfo);
                                    }
                                    else
                                    {
                                        Renrafen.CommonUtil.Log.WriteLog("运单号：" + logNo + "查询失败");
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
            }
            return listZhuzhuinfo;
        }
    }
}
