/*
 * Wraps several remote logistics services in static methods. Each method builds a request object,
 * sends it with a client's Execute<T> to a fixed endpoint, and returns the typed response. Most
 * methods retry in a loop. When the attempts run out they return a response built here, with
 * ErrCode "100" and either a fixed message or the last exception's message, rather than null.
 * Three tracking lookups turn a service-specific reply into the shared KdExpressContextResponse
 * shape (Nu, State, Status and a Data list of time and text entries); two of them sort events
 * newest first. Two private helpers map a numeric tracking state to that shape's State code and
 * mask receiver details before sending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using KD.Api;
using KD.Api.Request;
using KD.Api.Response;
using KD.response;
using Renrafen.CommonUtil;
using KdSDK.request;
using OBTEVO;
using KdSDK.response;
using Newtonsoft.Json;

namespace KdSDK
{
    /// <summary>
    /// 物流接口
    /// </summary>
    public partial class GetKdExpressMessage
    {
        /// <summary>
        /// 物流查询
        /// </summary>
        /// <param name="logisticsNo">物流编码</param>
        /// <param name="companyCode">物流公司代码</param>
        /// <param name="order">排序</param>
        /// <returns>返回物流信息字符串</returns>
        public static KdExpressContextResponse KdExpressMessgeGet(string logisticsNo,string companyCode,string order)
        {
            // The loop ends only when Execute returns non-null or when the give-up branch has
            // built a response. So this method returns a non-null object on every path.
            bool retry = true;
            int count = 0;
            KdExpressContextResponse kdExpressContextResponse = null;
            // Each call creates its own client for this endpoint and its own request; nothing is
            // kept between calls.
            KdClient client = new KdClient("http://express-api.example/api");
            KdExpressMessgeGetRequest request = new KdExpressMessgeGetRequest();
            request.BillCode = logisticsNo;
            request.CompanyCode = companyCode;
            request.Order = order;
            while (retry)
            {
                try
                {
                    // Any non-null response is accepted as it is, whatever its own ErrCode says.
                    // Only a null result or an exception counts as a failed attempt.
                    kdExpressContextResponse= client.Execute<KdExpressContextResponse>(request);
                    if (kdExpressContextResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        // count is checked before it is incremented, so the give-up branch first
                        // runs on the fifth attempt: counts 0 to 3 retry and count 4 gives up. A
                        // null result retries at once, with no pause.
                        if (count > 3)
                        {
                            kdExpressContextResponse = new KdExpressContextResponse();
                            kdExpressContextResponse.ErrMessage = "运单号：" + logisticsNo + "，获取物流信息失败!";
                            // ErrCode "100" marks a failure produced locally rather than by the
                            // service. body is set to an empty string so callers that read it find
                            // a value.
                            kdExpressContextResponse.ErrCode = "100";
                            kdExpressContextResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Each exception pauses one second, including the fifth, after which the
                    // method gives up. A service that always throws therefore costs about five
                    // seconds plus the call times before this returns.
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        kdExpressContextResponse = new KdExpressContextResponse();
                        // Only the last exception's message is kept; messages from earlier
                        // attempts are dropped.
                        kdExpressContextResponse.ErrMessage = e.Message;
                        kdExpressContextResponse.ErrCode = "100";
                        kdExpressContextResponse.body = "";
                        retry = false;
                    }
                }
                // count is incremented after every attempt, whether it succeeded, returned null or
                // threw.
                count++;
            }
            return kdExpressContextResponse;
        }
        
        /// <summary>
        /// 商户推送物流信息列表
        /// </summary>
        /// <param name="logisticsNoDataList">物流推送列表信息</param>
        /// <returns>返回推送结果</returns>
        public static KdLogisticsNoPfResponse KdLogisticsNoPfUp(IList<LogisticsNoData> logisticsNoDataList)
        {
            // Stays null when the list is null or empty, so no request is sent and the caller gets
            // null. The retry failures below return a filled response instead.
            KdLogisticsNoPfResponse kdLogisticsNoPfResponse = null;
            if (logisticsNoDataList != null && logisticsNoDataList.Count > 0)
            {
                bool retry = true;
                int count = 0;
                KdClient client = new KdClient("http://express-api.example/pfapi");
                KdLogisticsNoPfRequest kdLogisticsNoPfRequest = new KdLogisticsNoPfRequest();
                kdLogisticsNoPfRequest.DataList = logisticsNoDataList;
                while (retry)
                {
                    try
                    {
                        // The same five-attempt rules as the tracking lookup apply. Null results
                        // retry at once, and the fifth null gives ErrCode "100" with a fixed
                        // message.
                        kdLogisticsNoPfResponse =client.Execute<KdLogisticsNoPfResponse>(kdLogisticsNoPfRequest);
                        if (kdLogisticsNoPfResponse != null)
                        {
                            retry = false;
                        }
                        else
                        {
                            if (count > 3)
                            {
                                kdLogisticsNoPfResponse = new KdLogisticsNoPfResponse();
                                kdLogisticsNoPfResponse.ErrMessage = "提交物流信息失败";
                                kdLogisticsNoPfResponse.ErrCode = "100";
                                kdLogisticsNoPfResponse.body = "";
                                retry = false;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions pause one second per attempt; on the fifth the exception
                        // message becomes ErrMessage.
                        System.Threading.Thread.Sleep(1000);
                        if (count > 3)
                        {
                            kdLogisticsNoPfResponse = new KdLogisticsNoPfResponse();
                            kdLogisticsNoPfResponse.ErrMessage = e.Message;
                            kdLogisticsNoPfResponse.ErrCode = "100";
                            kdLogisticsNoPfResponse.body = "";
                            retry = false;
                        }
                    }
                    count++;
                }
            }
            return kdLogisticsNoPfResponse;
        }
        
        /// <summary>
        /// 物流查询 新 
        /// </summary>
        /// <param name="logisticsNo">物流编码</param>
        /// <param name="companyCode">物流公司代码</param>
        /// <param name="order">排序</param>
        /// <returns>返回物流信息字符串</returns>
        public static KdExpressContextResponse ExpressMessgeGet(string logisticsNo, string companyCode, string order)
        {
            // Uses the same retry rules as KdExpressMessgeGet. It sends an
            // ExpressMessageGetRequest, whose fields are LogisticCode and ShipperCode rather than
            // BillCode and CompanyCode, to a different endpoint.
            bool retry = true;
            int count = 0;
            KdExpressContextResponse kdExpressContextResponse = null;
            KdClient client = new KdClient("http://kd-service.example/api/KdExpressGet.ashx");
            ExpressMessageGetRequest request = new ExpressMessageGetRequest();
            request.LogisticCode = logisticsNo;
            request.ShipperCode = companyCode;
            request.Order = order;
            while (retry)
            {
                try
                {
                    // A non-null result ends the loop at once and is returned unchanged, so any
                    // error the service reports is passed to the caller as is.
                    kdExpressContextResponse = client.Execute<KdExpressContextResponse>(request);
                    if (kdExpressContextResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 3)
                        {
                            kdExpressContextResponse = new KdExpressContextResponse();
                            kdExpressContextResponse.ErrMessage = "运单号：" + logisticsNo + "，获取物流信息失败!";
                            kdExpressContextResponse.ErrCode = "100";
                            kdExpressContextResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        kdExpressContextResponse = new KdExpressContextResponse();
                        kdExpressContextResponse.ErrMessage = e.Message;
                        kdExpressContextResponse.ErrCode = "100";
                        kdExpressContextResponse.body = "";
                        retry = false;
                    }
                }
                count++;
            }
            return kdExpressContextResponse;
        }


        /// <summary>
        /// 物流查询 新 (原接口不作改动)
        /// </summary>
        /// <param name="logisticsNo">物流编码</param>
        /// <param name="companyCode">物流公司代码</param>
        /// <returns>返回物流信息字符串</returns>
        public static KdExpressContextResponse ExpressMessgeResponseGet(string logisticsNo, string companyCode)
        {
            // Works in two stages. The usual five-attempt retry fetches an ExpressResponse, then
            // its fields are copied into a new KdExpressContextResponse so callers get the same
            // shape as the other lookups.
            bool retry = true;
            int count = 0;
            ExpressResponse kdExpressContextResponse = null;
            KdClient client = new KdClient("http://kd-service.example/api/KdExpressGetByCode.ashx");
            ExpressRequest request = new ExpressRequest();
            request.LogisticCode = logisticsNo;
            request.ShipperCode = companyCode;
            while (retry)
            {
                try
                {
                    // This retry stage always leaves a non-null ExpressResponse, because the loop
                    // exits only on success or after building a failure.
                    kdExpressContextResponse = client.Execute<ExpressResponse>(request);
                    if (kdExpressContextResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 3)
                        {
                            kdExpressContextResponse = new ExpressResponse();
                            kdExpressContextResponse.ErrMessage = "运单号：" + logisticsNo + "，获取物流信息失败!";
                            kdExpressContextResponse.ErrCode = "100";
                            kdExpressContextResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        kdExpressContextResponse = new ExpressResponse();
                        kdExpressContextResponse.ErrMessage = e.Message;
                        kdExpressContextResponse.ErrCode = "100";
                        kdExpressContextResponse.body = "";
                        retry = false;
                    }
                }
                count++;
            }

            // The returned object is always a new instance. Fields are copied in only where the
            // branches below allow, so Nu, State and Data keep their defaults on the error branch.
            KdExpressContextResponse logisticsResponse = new KdExpressContextResponse();
            if (kdExpressContextResponse != null)
            {
                // A non-empty ErrCode, including the local "100" from the retry loop, skips the
                // mapping. Only ErrCode and ErrMessage are copied and no tracking data is read.
                if (!string.IsNullOrEmpty(kdExpressContextResponse.ErrCode))
                {
                    logisticsResponse.ErrCode = kdExpressContextResponse.ErrCode;
                    logisticsResponse.ErrMessage = kdExpressContextResponse.ErrMessage;
                }
                else
                {
                    if (kdExpressContextResponse.ExpressContextResponse != null && kdExpressContextResponse.ExpressContextResponse.Count > 0)
                    {
                        // Each non-null entry overwrites Nu, State, Status, Data and body, so when
                        // there are several entries the last non-null one wins and events are not
                        // merged. Two entries with three and two events give a Data list holding
                        // only the second entry's two events.
                        foreach (ExpressContextResponse express in kdExpressContextResponse.ExpressContextResponse)
                        {
                            if (express != null)
                            {
                                logisticsResponse.Nu = logisticsNo;
                                // State and Status are converted with ToString, whatever their
                                // types are in the service response.
                                logisticsResponse.State = express.State.ToString();
                                logisticsResponse.Status = express.Status.ToString();
                                // A new list is made for each entry, so an entry with no
                                // ExpressContextList still replaces Data with an empty list.
                                IList<Data> dataLogistics = new List<Data>();
                                if (express.ExpressContextList != null && express.ExpressContextList.Count > 0)
                                {
                                    foreach (ExpressContext context in express.ExpressContextList)
                                    {
                                        Data dataTemp = new Data();
                                        dataTemp.Context = context.Context;
                                        // Events are kept in the order the service sent them. No
                                        // sort is applied here, unlike the two lookups further
                                        // down.
                                        dataTemp.Time = context.Time;
                                        dataLogistics.Add(dataTemp);
                                    }
                                }
                                logisticsResponse.Data = dataLogistics;
                                logisticsResponse.body = kdExpressContextResponse.body;
                            }
                        }

                    }
                    else//无物流信息
                    {
                        // State "-1" with Status "0" is the same pair the other two mapping
                        // methods use when there is no tracking information.
                        logisticsResponse.Message = "暂无物流信息";
                        logisticsResponse.State = "-1";
                        logisticsResponse.Status = "0";
                        logisticsResponse.Nu = logisticsNo;
                        kdExpressContextResponse.body = "";
                    }
                }
            }
            return logisticsResponse;
        }


        /// <summary>
        /// 提交物流查询编码
        /// </summary>
        /// <param name="shipperCode">物流公司编码</param>
        /// <param name="logisticCode">物流编码</param>
        /// <returns></returns>
        public static LogisticNoPushResponse LogisticsNoPush(string shipperCode, string logisticCode, bool isNew)
        {
            // Unlike most calls here, this makes a single attempt: `retry` and `count` are set but
            // no loop reads them.
            LogisticNoPushResponse logisticNoPushResponse=null;
            bool retry = true;
            int count = 0;
            KdClient client = new KdClient("http://kd-service.example/api/KdLogisticsNoPush.ashx");
            LogisticNoPushRequest request = new LogisticNoPushRequest();
            request.LogisticCode = logisticCode;
            request.ShipperCode = shipperCode;
            // isNew is sent as the text from bool.ToString, so the service receives "True" or
            // "False".
            request.IsNew = isNew.ToString();
            try
            {
                // A null result and an exception both produce a response with ErrCode "100", so
                // this overload never returns null.
                logisticNoPushResponse=client.Execute<LogisticNoPushResponse>(request);
                if (logisticNoPushResponse != null)
                {
                    retry = false;
                }
                else
                {
                    {
                        logisticNoPushResponse = new LogisticNoPushResponse();
                        logisticNoPushResponse.ErrMessage = "提交物流信息失败";
                        logisticNoPushResponse.ErrCode = "100";
                        logisticNoPushResponse.body = "";
                        retry = false;
                    }
                }
            }
            catch (Exception e)
            {
                logisticNoPushResponse = new LogisticNoPushResponse();
                logisticNoPushResponse.ErrMessage = e.Message;
                logisticNoPushResponse.ErrCode = "100";
                logisticNoPushResponse.body = "";
                retry = false;
            }
            return logisticNoPushResponse;
        }


        /// <summary>
        /// 提交物流查询编码 新
        /// </summary>
        /// <param name="shipperCode">物流公司编码</param>
        /// <param name="logisticCode">物流编码</param>
        /// <returns></returns>
        public static LogisticNoPushResponse LogisticsNoPush(string shipperCode, string logisticCode, string sendName, string sendMobile, string sendProvine, string sendCity, string sendDistics, string sendAddress, string receiverName, string receiverMobile, string receiverProvine, string receiverCity, string receiverDistics, string receiverAddress,bool isNew)
        {
            // Makes a single attempt, like the shorter overload, but the request also carries
            // sender and receiver address fields.
            LogisticNoPushResponse logisticNoPushResponse = null;
            bool retry = true;
            int count = 0;
            KdClient client = new KdClient("http://kd-service.example/api/KdLogisticsNoPush.ashx");
            LogisticNoPushRequest request = new LogisticNoPushRequest();
            request.LogisticCode = logisticCode;
            request.ShipperCode = shipperCode;
            request.SendName = sendName;
            request.SendMobile = sendMobile;
            request.SendProvine = sendProvine;
            request.SendCity = sendCity;
            request.SendDistics = sendDistics;
            request.SendAddress = sendAddress;
            // The receiver name keeps its first character and every later character becomes '*'. A
            // three-character name becomes its first character followed by "**".
            request.ReceiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
            // The mobile keeps its first three and last four characters. Values shorter than seven
            // characters, or already containing '*', are sent unchanged.
            request.ReceiverMobile = ReplaceWithSpecialChar(receiverMobile, 3, 4,'*');
            request.ReceiverProvine = receiverProvine;
            request.ReceiverCity = receiverCity;
            request.ReceiverDistics = receiverDistics;
            request.ReceiverAddress = receiverAddress;
            request.IsNew = isNew.ToString();
            try
            {
                // A null result gives a response with ErrCode "100" and a fixed message, the same
                // as in the shorter overload.
                logisticNoPushResponse = client.Execute<LogisticNoPushResponse>(request);
                if (logisticNoPushResponse != null)
                {
                    retry = false;
                }
                else
                {
                    {
                        logisticNoPushResponse = new LogisticNoPushResponse();
                        logisticNoPushResponse.ErrMessage = "提交物流信息失败";
                        logisticNoPushResponse.ErrCode = "100";
                        logisticNoPushResponse.body = "";
                        retry = false;
                    }
                }
            }
            catch (Exception e)
            {
                // count is never incremented here and stays 0, so the count > 3 branch cannot run.
                // After the one-second pause the method returns null, whereas the shorter overload
                // returns an error response.
                System.Threading.Thread.Sleep(1000);
                if (count > 3)
                {
                    logisticNoPushResponse = new LogisticNoPushResponse();
                    logisticNoPushResponse.ErrMessage = e.Message;
                    logisticNoPushResponse.ErrCode = "100";
                    logisticNoPushResponse.body = "";
                    retry = false;
                }
            }
            return logisticNoPushResponse;
        }


        /// <summary>
        /// 物流日志更新
        /// </summary>
        /// <param name="shipperCode"></param>
        /// <param name="logisticCode"></param>
        /// <param name="type">日志类型 1、物流查询日志 2、物流轨迹订阅 3、物流轨迹推送</param>
        /// <param name="isSuccess">true 成功 false 失败</param>
        /// <returns></returns>
        public static KdLogUpdateResponse KdLogUpdate(string shipperCode, string logisticCode, int type, string isSuccess)
        {
            // Uses the same five-attempt retry as the lookups. type and isSuccess are passed
            // through without any check, so any int or string reaches the service.
            KdLogUpdateResponse kdLogUpdateResponse = null;
            bool retry = true;
            int count = 0;
            KdClient client = new KdClient("http://kd-service.example/api/UpdateKdLog.ashx");
            KdLogUpdateRequest request = new KdLogUpdateRequest();
            request.LogisticCode = logisticCode;
            request.ShipperCode = shipperCode;
            request.IsSuccess = isSuccess;
            request.Type = type;
            while (retry)
            {
                try
                {
                    // A non-null result ends the loop; null results retry at once until the fifth
                    // attempt.
                    kdLogUpdateResponse = client.Execute<KdLogUpdateResponse>(request);
                    if (kdLogUpdateResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 3)
                        {
                            kdLogUpdateResponse = new KdLogUpdateResponse();
                            kdLogUpdateResponse.ErrMessage = "更新物流查询日志出错";
                            kdLogUpdateResponse.ErrCode = "100";
                            kdLogUpdateResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Each exception pauses one second; on the fifth attempt its message becomes
                    // ErrMessage with ErrCode "100".
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        kdLogUpdateResponse = new KdLogUpdateResponse();
                        kdLogUpdateResponse.ErrMessage = e.Message;
                        kdLogUpdateResponse.ErrCode = "100";
                        kdLogUpdateResponse.body = "";
                        retry = false;
                    }
                }
                count++;
            }
            return kdLogUpdateResponse;
        }


        /// <summary>
        /// Sends the tracking query to the URL held in kdNiaoAppInfo.ReqURL and retries like the
        /// other lookups. The KdNiaoSearchMonitorResponse is then converted to
        /// KdExpressContextResponse: errors are copied, an unsuccessful or empty result becomes the
        /// no-information shape, and otherwise events are sorted newest first and StateEx is mapped
        /// through GetKdState.
        /// </summary>
        public static KdExpressContextResponse KdNiaoExpressMessgeGet(string logisticsNo, string companyCode)
        {
            bool retry = true;
            int count = 0;
            KdNiaoSearchMonitorResponse kdNiaoSearchMonitorResponse = null;
            KdClient client = new KdClient(kdNiaoAppInfo.ReqURL);
            KdNiaoSearchMonitorRequest request = new KdNiaoSearchMonitorRequest();
            request.LogisticCode = logisticsNo;
            request.ShipperCode = companyCode;
            while (retry)
            {
                try
                {
                    kdNiaoSearchMonitorResponse = client.Execute<KdNiaoSearchMonitorResponse>(request);
                    if (kdNiaoSearchMonitorResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 3)
                        {
                            kdNiaoSearchMonitorResponse = new KdNiaoSearchMonitorResponse();
                            kdNiaoSearchMonitorResponse.ErrMessage = "运单号：" + logisticsNo + "，获取物流信息失败!";
                            kdNiaoSearchMonitorResponse.ErrCode = "100";
                            kdNiaoSearchMonitorResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        kdNiaoSearchMonitorResponse = new KdNiaoSearchMonitorResponse();
                        kdNiaoSearchMonitorResponse.ErrMessage = e.Message;
                        kdNiaoSearchMonitorResponse.ErrCode = "100";
                        kdNiaoSearchMonitorResponse.body = "";
                        retry = false;
                    }
                }
                count++;
            }
            // A new result object is always returned. On the error branch only ErrCode and
            // ErrMessage are filled in.
            KdExpressContextResponse kdExpressContextResponse = new KdExpressContextResponse();
            if (kdNiaoSearchMonitorResponse != null)
            {
                if (!string.IsNullOrEmpty(kdNiaoSearchMonitorResponse.ErrCode))
                {
                    kdExpressContextResponse.ErrCode = kdNiaoSearchMonitorResponse.ErrCode;
                    kdExpressContextResponse.ErrMessage = kdNiaoSearchMonitorResponse.ErrMessage;
                }
                else
                {
                    // && binds tighter than ||, so this reads as: Success is non-empty and equals
                    // "false" ignoring case, or Traces is null, or Traces is empty. A Success of
                    // "False" still takes this branch when traces are present. An empty Success
                    // with traces does not take it.
                    if (!string.IsNullOrEmpty(kdNiaoSearchMonitorResponse.Success) && kdNiaoSearchMonitorResponse.Success.ToLower() == "false" || kdNiaoSearchMonitorResponse.Traces == null || kdNiaoSearchMonitorResponse.Traces.Count <= 0)
                    {
                        // A Reason from the service, when present, replaces the default
                        // no-information text.
                        if (!string.IsNullOrEmpty(kdNiaoSearchMonitorResponse.Reason))
                        {
                            kdExpressContextResponse.Message = kdNiaoSearchMonitorResponse.Reason;
                        }
                        else
                        {
                            kdExpressContextResponse.Message = "暂无物流信息";
                        }
                        kdExpressContextResponse.State = "-1";
                        kdExpressContextResponse.Status = "0";
                        kdExpressContextResponse.Nu = logisticsNo;
                        kdNiaoSearchMonitorResponse.body = "";
                    }
                    else//有物流信息
                    {
                        kdExpressContextResponse.Nu = logisticsNo;
                        // Status is "1" on this branch and "0" on the no-information branch. State
                        // comes from GetKdState: StateEx 202 gives "5", and any value not listed
                        // there gives "-1".
                        kdExpressContextResponse.State = GetKdState(kdNiaoSearchMonitorResponse.StateEx);//##state=>kd100.state
                        kdExpressContextResponse.Status = "1";
                        IList<Data> dataLogistics = new List<Data>();
                        if (kdNiaoSearchMonitorResponse.Traces != null && kdNiaoSearchMonitorResponse.Traces.Count > 0)
                        {
                            //--deppon add---20160420--------
                            List<Traces> traces = kdNiaoSearchMonitorResponse.Traces as List<Traces>;
                            // Sorts in place by AcceptTime with the comparison negated, giving
                            // newest first in the order AcceptTime's CompareTo defines. This is
                            // the same list object the foreach below walks, so the copied events
                            // come out in that order. The as cast requires Traces to be a
                            // List<Traces> at run time.
                            traces.Sort((x, y) => -x.AcceptTime.CompareTo(y.AcceptTime));
                            //-----------------------
                            foreach (Traces trace in kdNiaoSearchMonitorResponse.Traces)
                            {
                                Data dataTemp = new Data();
                                // AcceptStation becomes the event text and AcceptTime is copied as
                                // the event time without reformatting.
                                dataTemp.Context = trace.AcceptStation;
                                dataTemp.Time = trace.AcceptTime;
                                dataLogistics.Add(dataTemp);
                            }
                        }
                        kdExpressContextResponse.Data = dataLogistics;
                        // body from the service response is passed on only on this branch.
                        kdExpressContextResponse.body = kdNiaoSearchMonitorResponse.body;
                    }
                }
            }
            return kdExpressContextResponse;
        }

        /// <summary>
        /// 圆通物流查询
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <returns></returns>
        public static KdExpressContextResponse YtoExpressMessgeGet(string logisticsNo)
        {
            // Uses a separate YtoClient and a smaller retry budget. Null results give up on the
            // third attempt (count 0 and 1 retry, count 2 gives up), with no pause between
            // attempts.
            bool retry = true;
            int count = 0;
            YTOExpressContenxt ytoExpressContenxt = null;
            YtoClient client = new YtoClient("http://MarketingInterface.yto.net.cn");
            YtoExpressMessgeGetRequest request = new YtoExpressMessgeGetRequest();
            request.BillCode = logisticsNo;
            while (retry)
            {
                try
                {
                    ytoExpressContenxt = client.Execute<YTOExpressContenxt>(request);
                    if (ytoExpressContenxt != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 1)
                        {
                            ytoExpressContenxt = new YTOExpressContenxt();
                            ytoExpressContenxt.ErrMessage = "运单号：" + logisticsNo + "，获取物流信息失败!";
                            ytoExpressContenxt.ErrCode = "100";
                            ytoExpressContenxt.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Unlike the other loops, the first exception ends the loop and its message
                    // becomes ErrMessage, with no pause and no retry.
                    ytoExpressContenxt = new YTOExpressContenxt();
                    ytoExpressContenxt.ErrMessage = e.Message;
                    ytoExpressContenxt.ErrCode = "100";
                    ytoExpressContenxt.body = "";
                    retry = false;
                }
                count++;
            }
            KdExpressContextResponse kdExpressContextResponse = new KdExpressContextResponse();
            if (ytoExpressContenxt != null)
            {
                if (!string.IsNullOrEmpty(ytoExpressContenxt.ErrCode))
                {
                    kdExpressContextResponse.ErrCode = ytoExpressContenxt.ErrCode;
                    kdExpressContextResponse.ErrMessage = ytoExpressContenxt.ErrMessage;
                }
                else
                {
                    // A missing Result, a missing WaybillProcessInfo, or an empty array all take
                    // the no-information branch.
                    if (ytoExpressContenxt.Result == null || ytoExpressContenxt.Result.WaybillProcessInfo == null || ytoExpressContenxt.Result.WaybillProcessInfo.Length <= 0)
                    {
                        if (!string.IsNullOrEmpty(ytoExpressContenxt.Reason))
                        {
                            kdExpressContextResponse.Message = ytoExpressContenxt.Reason;
                        }
                        else
                        {
                            kdExpressContextResponse.Message = "暂无物流信息";
                        }
                        kdExpressContextResponse.State = "-1";
                        kdExpressContextResponse.Status = "0";
                        kdExpressContextResponse.Nu = logisticsNo;
                        ytoExpressContenxt.body = "";
                    }
                    else//有物流信息
                    {
                        // The array is copied into a list so events can be built in the service's
                        // order before sorting.
                        IList<WaybillProcessInfo> waybillProcessInfoList = new List<WaybillProcessInfo>(ytoExpressContenxt.Result.WaybillProcessInfo);
                        IList<Data> dataLogisticsList = new List<Data>();
                        foreach (WaybillProcessInfo info in waybillProcessInfoList)
                        {
                            // Upload_Time is parsed with DataConvert.ToDateTime and reformatted to
                            // minute precision. Seconds are dropped and Time becomes fixed-width
                            // yyyy-MM-dd HH:mm text, which both sorts below rely on.
                            dataLogisticsList.Add(new Data() { Time = DataConvert.ToDateTime(info.Upload_Time).ToString("yyyy-MM-dd HH:mm"), Context = info.ProcessInfo });
                        }
                        //更新排序(按时间最新)
                        var dataLogisticsOld = dataLogisticsList.ToArray();
                        // This exchange sort puts the latest time first: for each position i, any
                        // later entry with a later time is swapped into it. With times 08:00,
                        // 10:00, 09:00, the pass for i = 0 gives 10:00, 08:00, 09:00 and the pass
                        // for i = 1 gives 10:00, 09:00, 08:00.
                        for (var i = 0; i < dataLogisticsOld.Length; i++)
                        {
                            for (var j = i + 1; j < dataLogisticsOld.Length; j++)
                            {
                                // Times are parsed again from the formatted text, so events in the
                                // same minute compare equal and are not swapped with each other.
                                if (DataConvert.ToDateTime(dataLogisticsOld[i].Time) < DataConvert.ToDateTime(dataLogisticsOld[j].Time))//更新的时间比后面的早则交换
                                {
                                    var temp = dataLogisticsOld[i];
                                    dataLogisticsOld[i] = dataLogisticsOld[j];
                                    dataLogisticsOld[j] = temp;
                                }
                            }
                        }
                        //转List
                        dataLogisticsList = new List<Data>(dataLogisticsOld);
                        //赋值
                        kdExpressContextResponse.State = ExpressStateGetter.GetExpressState(dataLogisticsList).ToString();
                        // State was set just above by ExpressStateGetter from the newest-first
                        // list. Status "1" matches the value the other lookup uses when events are
                        // present.
                        kdExpressContextResponse.Status = "1";
                        // This Data assignment lasts only until the end of the branch, where it is
                        // replaced by a copied list.
                        kdExpressContextResponse.Data = dataLogisticsList;
                        kdExpressContextResponse.Nu = logisticsNo;

                        //--deppon add---20160420--------
                        IList<Data> dataLogistics = new List<Data>();
                        if (dataLogisticsList != null && dataLogisticsList.Count > 0)
                        {
                            List<Data> dataLogisticsTemp = dataLogisticsList as List<Data>;
                            // A second in-place sort compares the Time strings in reverse. Because
                            // Time has the fixed yyyy-MM-dd HH:mm form, string order matches time
                            // order and newest first is kept. List.Sort is not stable, so events
                            // within the same minute may change places. The as cast succeeds
                            // because dataLogisticsList was just built as a List<Data>.
                            dataLogisticsTemp.Sort((x, y) => -x.Time.CompareTo(y.Time));
                            //-----------------------
                            foreach (Data dataLo in dataLogisticsList)
                            {
                                // Each event is copied into a new Data object, so the returned
                                // list shares no entries with dataLogisticsList.
                                Data dataTemp = new Data();
                                dataTemp.Context = dataLo.Context;
                                dataTemp.Time = dataLo.Time;
                                dataLogistics.Add(dataTemp);
                            }
                        }
                        kdExpressContextResponse.Data = dataLogistics;
                        // body is carried over only when events were found; the error and empty
                        // branches leave the result's body untouched.
                        kdExpressContextResponse.body = ytoExpressContenxt.body;
                    }
                }
            }
            return kdExpressContextResponse;
        }


        /// <summary>
        /// 获取销售系统免费使用物流次数
        /// </summary>
        /// <param name="renrafenUserName">账号</param>
        /// <returns></returns>
        public static GetUseCountResponse KdUseCountGet(string renrafenUserName)
        {
            // Uses the same five-attempt retry as the tracking lookups; the locally built failure
            // message names the account.
            GetUseCountResponse getUseCountResponse = null;
            bool retry = true;
            int count = 0;
            KdClient client = new KdClient("http://kd-service.example/api/KdServerCountGet.ashx");
            GetUseCountRequest request = new GetUseCountRequest();
            request.RenrafenUserName = renrafenUserName;
            while (retry)
            {
                try
                {
                    getUseCountResponse = client.Execute<GetUseCountResponse>(request);
                    if (getUseCountResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 3)
                        {
                            getUseCountResponse = new GetUseCountResponse();
                            getUseCountResponse.ErrMessage = "账号：" + renrafenUserName + "，获取使用数量失败!";
                            getUseCountResponse.ErrCode = "100";
                            getUseCountResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        getUseCountResponse = new GetUseCountResponse();
                        getUseCountResponse.ErrMessage = e.Message;
                        getUseCountResponse.ErrCode = "100";
                        getUseCountResponse.body = "";
                        retry = false;
                    }
                }
                count++;
            }
            return getUseCountResponse;
        }

        /// <summary>
        /// 更新销售系统免费使用物流次数
        /// </summary>
        /// <param name="renrafenUserName"></param>
        /// <returns></returns>
        public static UpdateUseCountResponse KdUseCountUpdate(string renrafenUserName)
        {
            // Works like KdUseCountGet against a different endpoint. Five null results in a row
            // give ErrCode "100" with an update-failed message naming the account.
            UpdateUseCountResponse updateUseCountResponse = null;
            bool retry = true;
            int count = 0;
            KdClient client = new KdClient("http://kd-service.example/api/UpdateUseCount.ashx");
            UpdateUseCountRequest request = new UpdateUseCountRequest();
            request.RenrafenUserName = renrafenUserName;
            while (retry)
            {
                try
                {
                    updateUseCountResponse = client.Execute<UpdateUseCountResponse>(request);
                    if (updateUseCountResponse != null)
                    {
                        retry = false;
                    }
                    else
                    {
                        if (count > 3)
                        {
                            updateUseCountResponse = new UpdateUseCountResponse();
                            updateUseCountResponse.ErrMessage = "账号：" + renrafenUserName + "，更新使用数量失败!";
                            updateUseCountResponse.ErrCode = "100";
                            updateUseCountResponse.body = "";
                            retry = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (count > 3)
                    {
                        updateUseCountResponse = new UpdateUseCountResponse();
                        updateUseCountResponse.ErrMessage = e.Message;
                        updateUseCountResponse.ErrCode = "100";
                        updateUseCountResponse.body = "";
                        retry = false;
                    }
                }
                count++;
            }
            return updateUseCountResponse;
        }

        /// <summary>
        /// 生成待返现订单
        /// </summary>
        /// <param name="outerid"></param>
        /// <param name="zffs"></param>
        /// <param name="kdgs"></param>
        /// <param name="kddhs"></param>
        /// <param name="appid"></param>
        /// <returns></returns>
        public static YunZhuZhuFlCreateResponse YunZhuZhuFlCreate(string outerid, string zffs, string kdgs, string kddhs,string appid)
        {
            // Makes a single attempt with no retry. Any exception is swallowed, so the caller gets
            // null both when the call throws and when Execute returns null, and cannot tell the
            // two apart.
            YunZhuZhuFlCreateResponse yunZhuZhuFlCreateResponse = null;
            KdClient client = new KdClient("http://yun.zhuzhufanli.com/mini/create/");
            YunZhuZhuFlCreateRequest request = new YunZhuZhuFlCreateRequest();
            request.Kddhs = kddhs;
            request.Kdgs = kdgs;
            request.Outerid = outerid;
            request.Zffs = zffs;
            request.Appid = appid;
            try
            {
                yunZhuZhuFlCreateResponse = client.Execute<YunZhuZhuFlCreateResponse>(request);
            }
            catch (Exception)
            {
            }
            return yunZhuZhuFlCreateResponse;
        }

        /// <summary>
        /// 自动返现查询
        /// </summary>
        /// <param name="kdgs"></param>
        /// <param name="kddh"></param>
        /// <returns></returns>
        public static YunZhuZhuFlQueryResponse YunZhuZhuFlQuery(string kdgs, string kddh)
        {
            // Makes a single attempt. An exception becomes a response with Code "-1", while a null
            // result from Execute is returned as null.
            YunZhuZhuFlQueryResponse response = null;
            KdClient client = new KdClient("http://yun.zhuzhufanli.com/mini/query/");
            YunZhuZhuFlQueryRequest request = new YunZhuZhuFlQueryRequest();
            request.Kddh = kddh;
            request.Kdgs = kdgs;
            try
            {
                response = client.Execute<YunZhuZhuFlQueryResponse>(request);
            }
            catch (Exception)
            {
                response = new YunZhuZhuFlQueryResponse();
                response.Code = "-1";
            }
            return response;
        }

          /// <summary>
        /// 物流状态转换 如果没有转换成功返回 -1
        /// </summary>
        /// <param name="state">快递鸟物流状态</param>
        /// <returns></returns>
        private static string GetKdState(int state)
        {
            // Several source codes map to the same result: 2, 201, 211 and 311 all give "0", and
            // 4, 402, 403 and 412 all give "2". Any code not listed, including 0, gives "-1".
            switch (state)
            {
                // 揽件
                case 1:
                    return "1";
                // 在途中
                case 2:
                    return "0";
                // 问题件
                case 201:
                    return "0";
                case 202:
                    return "5";
                case 211:
                    return "0";
                // 签收
                case 3:
                    return "3";
                case 4:
                    return "2";
                case 311:
                    return "0";
                case 401:
                    return "4";
                case 402:
                case 403:
                    return "2";
                case 404:
                    return "6";
                case 412:
                    return "2";
                default:
                    return "-1";
            }
        }

        /// <summary>
        /// 特殊字段加密处理
        /// </summary>
        /// <param name="value">特殊字段的值</param>
        /// <param name="startLen">保留前面几个字</param>
        /// <param name="endLen">保留后面几个字</param>
        /// <param name="specialChar">加密过程用什么特殊符号填补</param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // Errors are swallowed. When startLen + endLen is greater than the length, Substring
            // throws and the original value is returned. A five-character mobile masked with 3 and
            // 4 gives a count of -2 and is sent as is.
            try
            {
                // Null, empty or already masked values pass straight through. The check looks for
                // a literal '*' whatever specialChar is, which stops a value from being masked
                // twice.
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    // Number of characters to hide. It is zero when the kept prefix and suffix
                    // cover the whole value, which then comes back unchanged.
                    var specialWords = value.Length - startLen - endLen;
                    var insteadStr = value.Substring(startLen, specialWords);
                    var specialStr = string.Empty;
                    for (int j = 0; j < insteadStr.Length; j++)
                    {
                        // Adds one fill character for each hidden character.
                        specialStr += specialChar;
                    }
                    // Joins the kept prefix, the fill and the last endLen characters. For
                    // "12345678901" with 3 and 4, the hidden middle "4567" becomes "****", giving
                    // "123****8901".
                    value = value.Substring(0, startLen) + specialStr + value.Substring(startLen + specialWords);
                }
            }
            catch (Exception)
            {
            }
            return value;
        }

    }
}
