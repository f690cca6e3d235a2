/*
 * Queries a remote credit service once per shop and saves each returned member code in user config
 * under a "Kdn_" plus shop-name section. Later, SendBuyOrder reads those saved codes back and
 * builds a purchase request, so it only sends something after at least one code has been stored.
 * OrderCheck supplies the request's deadline, version label and limits by logging in with a user
 * name and password pair and querying the user service. GetLocalIP and RunApp supply the caller's
 * IP address, taken from the route table or, failing that, from a socket's local end point.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Entity;
using Renrafen.ToolBox.Business.Entity.Logistics;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Net;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Response.Logistics;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.View;

namespace Renrafen.ToolBox.Business.Presenter
{
    public class KdnCustomMessageShowPresenter  : IKdnCustomMessageShowPresenter
    {

        /// <summary>
        /// Creates a fresh view on every call and initialises it with the fixed first argument 1,
        /// the amount and the member code; the presenter keeps no reference to the view.
        /// </summary>
        public void StartShowView(decimal creditAmount, string memberCode)
        {
            KdnCustomMessaeShowView view = new KdnCustomMessaeShowView();
            view.InitView(1, creditAmount, memberCode);

        }

        /// <summary>
        /// Adds up the credit of every shop until a response sets isActive to 1. Both ref outputs
        /// end up holding the values of the last response received. Example: shop A returns 10 and
        /// inactive, shop B returns 5 and active; the method returns 15 and stops at B. A null or
        /// empty shop list returns 0 and leaves the ref arguments untouched.
        /// </summary>
        public decimal CreditAmoutGet(ref int isActive, ref string memberCode)
        {
            decimal creditAmount = 0.00m;
            IList<Sys_shop> shopList = ShopData.GetShops();
            if (shopList != null)
            {
                foreach (Sys_shop shop in shopList)
                {
                    creditAmount += MemberCreditAmountGet(shop.Name, ref memberCode, ref isActive);
                    // The break comes before the config write, so the active shop's own code is
                    // never saved under its key; only the codes of the inactive shops before it
                    // are saved.
                    if (isActive == 1) { break; }
                    ConfigData.SetUserConfig("AppConfig", "Kdn_" + shop.Name, "KdnMemberCode",  memberCode);
                    Log.WriteLog("测试快递鸟店铺" + shop.Name + ",code:" + memberCode);
                }
            }

            return creditAmount;
        }

        /// <summary>
        /// Any exception is logged and swallowed. When the call throws or the response is null, the
        /// method returns 0 and memberCode and isActive keep the values the caller passed in.
        /// </summary>
        public decimal MemberCreditAmountGet(string shopName, ref string memberCode,ref int isActive)
        {
            decimal creditAmount = 0.00m;

            try
            {
                KdSDK.request.MemberCreditAmountGetRequest request = new KdSDK.request.MemberCreditAmountGetRequest();
                request.ShopName = shopName;
                // A new client is built for each shop, with a fixed endpoint and the "json"
                // format.
                KD.Api.KdClient client = new KD.Api.KdClient("http://yewu.service.example/api/memberCreditAmountGet.ashx ", "json");
                KdSDK.response.MemberCreditAmountGetResponse response = client.Execute(request);

                if (response != null )
                {
                    creditAmount = response.CreditAmount;
                    memberCode = response.Code;
                    isActive = response.IsActive;
                }

            }
            catch (Exception e)
            {
                Log.WriteLog("快递鸟发货运单上传失败，参数：" + e.Message);
            }

            return creditAmount;
        }

        /// <summary>
        /// Sends only when OrderCheck succeeds and some shop has a saved member code. Shops are
        /// scanned in list order and the first non-empty code wins. The response is received but
        /// not examined.
        /// </summary>
        public void SendBuyOrder(Dictionary<string, string> dicRenrafen)
        {
            DateTime OrderDeadLine = DateTime.Now;
            string OrderVer = string.Empty;
            decimal Price = 0m;

            string Limits = string.Empty;
            string KdnMemberCode = string.Empty;

            // When dicRenrafen is empty, OrderCheck adds the account stored in config to it, so
            // the caller's dictionary can be changed by this call.
            bool isOrder = OrderCheck(dicRenrafen, ref OrderDeadLine, ref OrderVer, ref Limits);
            if (isOrder)
            {
                IList<Sys_shop> shopList = ShopData.GetShops();
                if (shopList != null)
                {
                    foreach (Sys_shop shop in shopList)
                    {
                        KdnMemberCode = ConfigData.GetUserConfig("AppConfig", "Kdn_" + shop.Name, "KdnMemberCode", "");
                        if (!string.IsNullOrEmpty(KdnMemberCode))
                        {
                            break;
                        }
                    }

                }

                if (!string.IsNullOrEmpty(KdnMemberCode))
                {
                    string IP = GetLocalIP();
                    string EBusinessID = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");

                    KdSDK.request.BuyOrderRequest request = new KdSDK.request.BuyOrderRequest();
                    request.EBusinessID = EBusinessID;
                    request.IPAddress = IP;
                    // The body is assembled by string concatenation. OrderNumber carries Limits,
                    // Price carries the local value (still 0 here), and BuyTime carries the expiry
                    // date from OrderCheck, formatted with the current culture.
                    request.Data = "{\"MemberCode\":\"" + KdnMemberCode + "\",\"UserEBusinessID\":\"" + EBusinessID +
                        "\",\"OrderNumber\":\"" + Limits + "\",\"PackageVersion\":\"" + OrderVer +
                        "\",\"Price\":\"" + Price.ToString() +
                        "\",\"BuyTime\":\"" + OrderDeadLine.ToString() + "\"}";

                    KD.Api.KdClient client = new KD.Api.KdClient("http://api.freight.kdniao.com/settlement/settlementServerInvoke.json", "json");

                    KdSDK.response.BuyOrderResponse response = client.Execute(request);
                }
            }

        }


        #region 易掌柜账号判断

        /// <summary>
        /// Tries each user name and password pair in dictionary order, sending the password through
        /// MD5Crypt.Encrypt. The first pair whose login succeeds and whose user-service lookup is
        /// not an error fills the ref outputs and ends the loop. Returns false if no pair gets that
        /// far; in that case the outputs keep their incoming values.
        /// </summary>
        public bool OrderCheck(Dictionary<string, string> dicRenrafen, ref DateTime OrderDeadLine, ref string OrderVer, ref string Limits)
        {
            bool isRenrafenOrder = false;

            // Falls back to the single account kept in user config. If both config values are
            // missing, an empty user name and an empty password are tried.
            if (dicRenrafen.Count <= 0)
            {
                string UserName = ConfigData.GetUserConfig("AppConfig", "Kdn_RenrafenAccount", "Kdn_RenrafenAccountValue", "");
                string Pass = ConfigData.GetUserConfig("AppConfig", "Kdn_RenrafenPass", "Kdn_RenrafenPassValue", "");
                dicRenrafen.Add(UserName, Pass);
            }


            foreach (string key in dicRenrafen.Keys)
            {

                LoginRequest request = new LoginRequest(this.LoginDomainName);
                request.UserName = key;
                request.Password = MD5Crypt.Encrypt(dicRenrafen[key]);
                LoginResponse response = request.GetResponse();
                if (response != null && response.IsOk)
                {
                    string sequence = response.Sequence;

                    GetUserServiceResponse getRenrafenUserServiceResponse = UserService.GetUserService(sequence, "FHB", string.Empty, false);
                    // A null response and an error response are both treated as failure, and the
                    // loop moves on to the next pair.
                    if (getRenrafenUserServiceResponse == null || getRenrafenUserServiceResponse != null && getRenrafenUserServiceResponse.IsError)
                    {
                        isRenrafenOrder = false;
                    }
                    else
                    {
                        OrderDeadLine = DataConvert.ToDateTime(getRenrafenUserServiceResponse.ExpiryDate);
                        int versionNum = DataConvert.ToInt(getRenrafenUserServiceResponse.VersionNum);
                        OrderVer = string.Empty;
                        // Only version number 1 gets the first label; every other number gets the
                        // second one.
                        if (versionNum == 1)
                        {
                            OrderVer = "基础版";
                        }
                        else
                        {
                            OrderVer = "标准版";
                        }

                        Limits = getRenrafenUserServiceResponse.Limits;

                        isRenrafenOrder = true;
                        break;
                    }
                }
            }
            return isRenrafenOrder;
        }

        /// <summary>
        /// The value is read from config on each access, so a changed login domain takes effect at
        /// the next login request.
        /// </summary>
        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

        }

        #endregion

        /// <summary>
        /// 获取本机的IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            string result = RunApp("route", "print", true);
            Match m = Regex.Match(result, @"0.0.0.0\s+0.0.0.0\s+(\d+.\d+.\d+.\d+)\s+(\d+.\d+.\d+.\d+)");
            if (m.Success)
            {
                return m.Groups[2].Value;
            }
            else
            {
                try
                {
                    // Fallback: opens a TCP connection to an external host on port 80 and reads
                    // the local end point, which is the address the operating system picked for
                    // outgoing traffic. Returns null when no connection can be made.
                    TcpClient c = new TcpClient();
                    c.Connect("www.baidu.com", 80);
                    string ip = ((IPEndPoint)c.Client.LocalEndPoint).Address.ToString();
                    c.Close();
                    return ip;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 运行外部程序并返回其输出
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public static string RunApp(string filename, string arguments, bool recordLog)
        {
            // Starts the program with standard output redirected and no window, waits 100 ms, and
            // kills it if it is still running. It then reads the output stream to its end and
            // returns that text. Any exception is traced and its message is returned in place of
            // the output, so callers get a string either way.
            try
            {
                if (recordLog)
                {
                    System.Diagnostics.Trace.WriteLine(filename + " " + arguments);
                }
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = filename;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.Arguments = arguments;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.UseShellExecute = false;
                proc.Start();

                using (System.IO.StreamReader sr = new System.IO.StreamReader(proc.StandardOutput.BaseStream, Encoding.Default))
                {
                    System.Threading.Thread.Sleep(100);
                    if (!proc.HasExited)
                    {
                        proc.Kill();
                    }
                    string txt = sr.ReadToEnd();
                    sr.Close();
                    if (recordLog) System.Diagnostics.Trace.WriteLine(txt);
                    return txt;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
                return ex.Message;
            }
        }
    }
}
