/*
 * Validates a shop that connects through an authorization code. After the shared default checks,
 * it probes the code with an order-list call, refreshing the code from the refresh token kept in
 * shop.Remark when the response reports an invalid token, then reads subscription info and finally
 * calls the info API directly to confirm the code. These steps run in that order and each writes
 * onto the same ShopViewEntity, so later steps overwrite the OrderDeadLine and OrderVer set
 * earlier. Token refreshing posts a form to the OAuth endpoint with retries and stores the new
 * access token, its expiry and the new refresh token on the shop.
 */
namespace Renrafen.ToolBox.Business.Service.Shop
{
    using System;

    using Ixvonex.Api;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using Renrafen.ApiClient;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Business.IService.Shop;
    using Renrafen.ToolBox.Business.Service.ExpressTemplateProcess;
    using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
    using Renrafen.ToolBox.Business.Service.ToolServer.SelveFen;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.Service;
    using Renrafen.ToolBox.Service.Cache;
    using Renrafen.ToolBox.Service.ToolServer.SelveFen;
    using Renrafen.ToolBox.Tool.ExpressArea;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Renrafen.ToolBox.ViewEntity;
    using PelleVio.Request.Order;
    using PelleVio.Response.Order;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.Net;
    using System.Threading;
    	
    
    internal class ShopSelveFenService : ShopService,IShopSelveFenService
    {
        public ShopSelveFenService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
      }

        /// <summary>
        /// Same layering as the other shop services: a message from the deeper checks is stored
        /// with no field only when no field-specific error is already recorded.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string message = this.CheckDefault(shop);

            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            message = this.CheckSelveFenShop(shop);
            object errInfo = null;
            if (!(string.IsNullOrEmpty(message) || !string.IsNullOrEmpty(shop.GetError(out errInfo))))
            {
                shop.SetErrInfo(message, null);
            }
            return message;
        }

        private string CheckSelveFenShop(ShopViewEntity shop)
        {
            string message = string.Empty;
            // An empty AuthCode fails before any remote call.
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                message = "请获取并填写授权码";
                shop.SetErrInfo(message, "AuthCode");
                return message;
            }
            // CheckAuthCode may replace shop.AuthCode with a refreshed, encrypted token, so the
            // two later calls see the new value. CehckSelveFenApp returns an empty string on every
            // path, so CheckAuthCodeRigth runs whenever the probe succeeded and AuthCode is still
            // set, and its message becomes the result.
            message = this.CheckAuthCode(shop);
            if (string.IsNullOrEmpty(message))
            {
                message = this.CehckSelveFenApp(shop);
                if(string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(shop.AuthCode))
                return CheckAuthCodeRigth(shop);
            }
            return message;
        }
               
        private string  CehckSelveFenApp(ShopViewEntity shop)
        {
            string message = string.Empty;
            try
            {
                // A UserId that converts to 0 skips the remote lookup and sets the order state to
                // 1.
                if ( DataConvert.ToLong(shop.UserId) == 0)
                {
                    shop.OrderState = 1;
                }
                else 
                {
                    APIVDianOrderService selveFenOrderService = new APIVDianOrderService();
	                   	 VInfoRequest vinforeq = new VInfoRequest();
	                	 vinforeq.param = "";
	                	 VInfoResponse vinforqResponse = selveFenOrderService.VGetInfo(vinforeq, 0);
	 
	                	 if (vinforqResponse != null && vinforqResponse.result != null)
	                	 {
	                	     // Configured product ids; the last entry's SkuId is matched against
	                	     // this string with a substring Contains test to choose the version
	                	     // label.
	                	     string indexOrderProductIds = ConfigData.GetSysConfig("AppConfig", "Basic", "SelveFenOrderVersion", "");
	                	     Dictionary<DateTime, SelveFenOrderEntity> orderVersionList = new Dictionary<DateTime, SelveFenOrderEntity>();
	                	     IList<DateTime> orderVersionKeys = new List<DateTime>();
	                	     SelveFenOrderEntity videntity=new SelveFenOrderEntity();
	                	    
	                	     // Only one entry is built, keyed by the start time converted from the
	                	     // response's millisecond stamp; its TimeLength and SkuId are not set
	                	     // here.
	                	     videntity.StartTime=StampToDateTime(vinforqResponse.result.startTime);
	                	     
	                	     orderVersionList[videntity.StartTime] = videntity;
	                	     orderVersionKeys.Add(videntity.StartTime); ;
	
	                	     DateTime nextStart = DateTime.MinValue;
		            		 
	                		 string resultOrderVersion = vinforqResponse.result.version;
		            		 // Chains the entries in list order into one end time. An entry
		            		 // starting after the running end restarts from its own start plus its
		            		 // length, while an overlapping one extends the running end. For
		            		 // example, entries starting at T with 30 days and at T+10 days with
		            		 // 30 days end at T+60 days.
		            		 for(int i=0;i<orderVersionKeys.Count;i++)
		            		 {
		            			 if (orderVersionList[orderVersionKeys[i]].StartTime > nextStart)
		            			 {
		            			     nextStart = orderVersionList[orderVersionKeys[i]].StartTime.AddSeconds(orderVersionList[orderVersionKeys[i]].TimeLength);
		            			 }
		            			 else
		            			 {
		            			     nextStart = nextStart.AddSeconds(orderVersionList[orderVersionKeys[i]].TimeLength);
		            			 }	            			 
		            			 
		            			 if(i == (orderVersionKeys.Count - 1))
		            			 {
		            				 if(indexOrderProductIds.Contains(orderVersionList[orderVersionKeys[i]].SkuId))
		            				 {
		            					 resultOrderVersion = "高级版";
		            				 }
		            				 else
		            				 {
		            					 resultOrderVersion = "标准版";
		            				 }
		            			 }
		            		 }
		            		 
		            		 shop.OrderDeadLine=nextStart;
		            		 // The state uses the chained end: three days or less left, or already
		            		 // past, gives 2; otherwise 1.
		            		 if ((shop.OrderDeadLine - this.NowTime).TotalDays <= 3.0)
		                     {
		                         shop.OrderState = 2;
		                     }
		                     else if (shop.OrderDeadLine > this.NowTime)
		                     {
		                         shop.OrderState = 1;
		                     }
		                     else
		                     {
		                         shop.OrderState = 0;
		                     }
		            		 
		            		 shop.OrderVer = resultOrderVersion;
		            		 // The stored deadline is then replaced by the response end time, so
		            		 // the state above and the saved deadline can come from different
		            		 // values.
		            		 shop.OrderDeadLine = Convert.ToDateTime(vinforqResponse.result.endTime);
	                	 }
	                	 else
	                	 {
	                	 	 // With no result, the shop is still marked state 1 and any existing
	                	 	 // version label is kept.
	                	 	 shop.OrderState = 1;
	            			 if(string.IsNullOrEmpty(shop.OrderVer))
	            			 {
	            				 shop.OrderVer = "标准版";
	            			 }
	                	 }
                	}
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; message stays empty either way.
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        private string CheckAuthCodeRigth(ShopViewEntity shop)
		{
			VInfoRequest req = new VInfoRequest();
			req.param = "{}";
		      
	        string apiurl = "https://api.selvefen.com/api";
		    // Calls the API URL directly, unlike CheckAuthCode, which goes through a handler URL,
		    // and signs with shop.SsPwd and the current AuthCode.
		    DefaultSelveFenClientExtend _client = new DefaultSelveFenClientExtend(apiurl, SelveFenAppInfo.VDAppKey, SelveFenAppInfo.VDAppSecret, shop.SsPwd, shop.AuthCode);
		
		    VInfoResponse response = _client.ExecuteWithRetryTime<VInfoResponse>(req);
		    // A null response, or a body reporting an invalid or expired token, both mean the code
		    // must be fetched again.
		    if(response == null || (!string.IsNullOrEmpty(response.Body)&&(response.Body.IndexOf("access_token无效")>=0||response.Body.IndexOf("无效或已过期")>=0)))
	        {
	        	Log.WriteLog("response为空;");        	
	        	return "授权码错误或已过期，请重新获取新的授权码！";     
	        }
	        else if(response.result==null)
		    {
		    	Log.WriteLog("result为空;");	        	
		    	return "该账号未订购易掌柜微店服务或订购的服务已过期！";
	        }
	        else if(response.IsError)
	        {
	        	Log.WriteLog(shop.ShopName+"原因:"+response.status.ErrMsg);
		    	// For a shop that already has a ShopId, a cancelled or expired authorization is
		    	// accepted with an empty message. A shop with ShopId 0 gets the error with the
		    	// server text appended.
		    	if(response.status.ErrMsg.IndexOf("授权已被取消")>=0||response.status.ErrMsg.IndexOf("已过期")>=0)
		    	{
		    		if(shop.ShopId!=0)
		    		{
        			    return "";
		    		}
		    	}
		    	return "授权码错误或已过期，请重新获取新的授权码！("+response.status.ErrMsg+")"; 	   
		    }
	        else
	        {
		    	// Success takes the deadline and version straight from the response, overwriting
		    	// what CehckSelveFenApp set.
		    	shop.OrderDeadLine=Convert.ToDateTime(response.result.endTime);
		    	shop.OrderVer = response.result.version;		    	
			    return "";
	        }
		}
		private DateTime StampToDateTime(string time)
        {
            //把服务器返回的参数转化为时间，服务器返回的时间戳是13位，所以截取前10位
            time = time.Substring(0, 10);
            //把截取后的10位字符串转化为整型
            double res = Convert.ToInt64(time);
            //把整型的数据转化为日期
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The epoch DateTime has Unspecified kind, which ToLocalTime treats as UTC. For
            // example, "0000000060123" keeps "0000000060", giving 60 seconds after the epoch shown
            // in local time. Strings shorter than ten characters make Substring throw.
            startTime = startTime.AddSeconds(res).ToLocalTime();
            return startTime;
        }
        
        private string CheckAuthCode(ShopViewEntity shop)
        {
            // Probes the code with a one-day window of pending orders, page 1 with 100 per page;
            // only whether a response comes back and whether its body reports an invalid token are
            // checked.
            VOrderList1Request vorderreq = new VOrderList1Request();
            vorderreq.AddStart = DateTime.Now.AddDays(-1);
            vorderreq.AddEnd = DateTime.Now;
            vorderreq.UpdateStart = DateTime.Now.AddDays(-1);
            vorderreq.UpdateEnd = DateTime.Now;
            vorderreq.PageNum = 1;
            vorderreq.PageSize = 100;
            vorderreq.OrderType = "pend";   //拍下状态
            vorderreq.ApiVersion = "1.1";
            VorderList1Response response = null;
            // The time-based password is computed once and reused for the retry client below.
            string sssignpwd = GetSszgpassword(); 
            DefaultSelveFenClientExtend _client = new DefaultSelveFenClientExtend("http://topjd.toolbox.example/Handlers/DefaultSelveFenClientHandler.ashx", SelveFenAppInfo.VDAppKey, SelveFenAppInfo.VDAppSecret, sssignpwd, shop.AuthCode);
            response = _client.ExecuteWithRetryTime<VorderList1Response>(vorderreq);
            // An invalid-token body with no refresh token in shop.Remark fails at once. Otherwise
            // the token is refreshed and the same request is retried once, with a client built
            // from the updated AuthCode.
            if(response != null && !string.IsNullOrEmpty(response.Body)&&response.Body.IndexOf("access_token无效")>=0)
	        {
	            if(string.IsNullOrEmpty(shop.Remark))
	            {
	               return "授权码无效，请重新获取！";
	            }
                GetRefreshAuthCode(shop);
                _client = new DefaultSelveFenClientExtend("http://topjd.toolbox.example/Handlers/DefaultSelveFenClientHandler.ashx", SelveFenAppInfo.VDAppKey, SelveFenAppInfo.VDAppSecret, sssignpwd, shop.AuthCode);
                response = _client.ExecuteWithRetryTime<VorderList1Response>(vorderreq);
	        }
	        if (response == null)
	        {
		        return "授权码无效，请重新获取！";
	        }
            return "";
        }
        
        /// <summary>
        /// Appends to a fixed prefix the minutes elapsed since midnight of TaobaoTime, formatted
        /// with the current culture; at 08:30:15 that is 510.25, so the result is the prefix
        /// followed by "510.25".
        /// </summary>
        private static string GetSszgpassword()
        {
            string sig = "YOUR_SIGN_PASSWORD";
            string dateStr=Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime startTime=DateTime.Parse(dateStr);        
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(startTime);
            return sig+ts.TotalMinutes.ToString();
        }
        
        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        
        private DateTime NowTime
        {
            get
            {
                DateTime now = DateTime.Now;
                try
                {
                    now = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }

        private string SelveFenServiceCode
        {
            get
            {
                return "WEIDIAN_ORDER";
            }
        }
        
        
        /// <summary>
        /// One subscription period, used by the chaining loop in CehckSelveFenApp.
        /// </summary>
        public class SelveFenOrderEntity
        {
            /// <summary>
            /// 开始时间
            /// </summary>
            public DateTime StartTime { get; set; }

            /// <summary>
            /// 有效期（单位秒）
            /// </summary>
            public long TimeLength { get; set; }

            /// <summary>
            /// 商品ID
            /// </summary>
            public string SkuId { get; set; }
        }

        private void GetRefreshAuthCode(ShopViewEntity shop)
	    {
	    	try
	    	{
        	    string vDAppKey = SelveFenAppInfo.VDAppKey;
                string vDAppSecret = SelveFenAppInfo.VDAppSecret;

                //重新获取授权码
                string responseContent = "https://api.selvefen.com/oauth2/refresh_token";
                // The parameters are added to the URL only to build the query string; the base URL
                // and "?" are stripped below so the rest becomes the form-encoded POST body.
                responseContent = UrlUtil.AddParmToUrl(responseContent, "appkey", vDAppKey);
                responseContent = UrlUtil.AddParmToUrl(responseContent, "refresh_token", shop.Remark);
                responseContent = UrlUtil.AddParmToUrl(responseContent, "grant_type", "refresh_token");

                int reTryTimes = 0;
                HttpWebRequest request = null;
                WebResponse response = null;
                System.IO.Stream respStream = null;
                System.IO.StreamReader myStreamReader = null;

                // response is set only once GetResponse returns, so this outer loop repeats only
                // when a pass failed before that point, giving at most four passes of up to three
                // attempts each.
                do
                {
                    request = null;
                    response = null;
                    respStream = null;
                    myStreamReader = null;

                    try
                    {
                        string responseMessageContent = string.Empty;
                        // Makes up to three attempts per pass. A non-empty reply without the
                        // system-busy text ends the loop; otherwise it waits one second and tries
                        // again.
                        for (int retryTimes = 1; retryTimes <= 3; retryTimes++)
                        {
                    		byte[] data = System.Text.Encoding.ASCII.GetBytes(responseContent.Replace("https://api.selvefen.com/oauth2/refresh_token?", ""));

                            request = (HttpWebRequest)WebRequest.Create("https://api.selvefen.com/oauth2/refresh_token/");
                            request.Method = "POST";
                            request.ContentType = "application/x-www-form-urlencoded";
                            request.ContentLength = data.Length;
                            using (System.IO.Stream stream = request.GetRequestStream())
                            {
                                stream.Write(data, 0, data.Length);
                            }
                            
                            using (WebResponse httpResponse = request.GetResponse())
                            {
                                response = httpResponse;

                                myStreamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                                responseMessageContent = myStreamReader.ReadToEnd();
                            }

                            if (!(string.IsNullOrEmpty(responseMessageContent) || responseMessageContent.IndexOf("请稍等系统繁忙") >= 0))
                            {
                                break;
                            }
                            
                            Thread.Sleep(1000);
                        }
                        
                        // Any non-empty reply from the last attempt is handed to GetAuthCode;
                        // exceptions from the request or the parsing are logged by the catch
                        // below.
                        if (!string.IsNullOrEmpty(responseMessageContent))
                        {
                            GetAuthCode(responseMessageContent, shop);
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                    finally
                    {
                        if (null != myStreamReader)
                        {
                            myStreamReader.Close();
                            myStreamReader.Dispose();
                        }
                        if (null != respStream)
                        {
                            respStream.Close();
                            respStream.Dispose();
                        }
                        if (null != response)
                        {
                            response.Close();
                        }
                     
                    }


                } while ((response == null) && (++reTryTimes <= 3));
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存授权码时刷新授权信息失败");
                Log.WriteLog(ex);
            }

   		}
        
        private void GetAuthCode(string responseContent, ShopViewEntity shop)
        {
            bool flag = true;
            // A status_code above 0 marks a failed refresh and leaves the shop unchanged. A
            // missing status or result object makes the indexer throw, which the caller logs.
            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(responseContent);

            JValue status_code = (JValue)jsonObject["status"]["status_code"];
           	if (null != status_code && DataConvert.ToInt(status_code.Value) > 0)
            {
                flag = false;
            }

            if (flag)
            {
           		JValue access_token = (JValue)jsonObject["result"]["access_token"];
                if (null != access_token)
                {
                    // The new access token is stored encrypted with RijndaelCrypt.EncryptTo when
                    // it is non-empty.
                    shop.AuthCode = DataConvert.ToString(access_token.Value);

                    if (!string.IsNullOrEmpty(shop.AuthCode))
                    {
                        shop.AuthCode = RijndaelCrypt.EncryptTo(shop.AuthCode);
                    }
                }

                JValue expire_in = (JValue)jsonObject["result"]["expire_in"];
                if (null != expire_in)
                {
                    // expire_in counts seconds from TaobaoTime, so 86400 sets R2_expires_in one
                    // day ahead.
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(expire_in.Value)));
                }

                JValue refresh_token = (JValue)jsonObject["result"]["refresh_token"];
                if (null != refresh_token)
                {
                    // The new refresh token replaces shop.Remark, which CheckAuthCode reads for
                    // the next refresh.
                    shop.Remark = DataConvert.ToString(refresh_token.Value);
                }

            }
       }
    }
}
