// Types MainView.cs calls that are missing from the first commit: the menu's tool codes
// (FunToolEnum.X.ToString() is the code handed to OpenTool) and the vendor's activity banner
// (ActiveUrlGetService + its answers, ActiveTipsView). No activity server is rebuilt; a failed call
// answers IsError, which MainView logs and shows nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View
{
    /// <summary>Tool codes of the main menu. The names are the codes; the values are never used.</summary>
    public enum FunToolEnum
    {
        AliPrintForTool, Amazon, BBPrintForTool, BRINERENPrintForTool, BeltetraPrintForTool, CcjPrintForTool,
        CheckRepeatForTool, CustomerMarketingForTool, DangdangPrintForTool, FccPrintForTool, GysPrintForTool,
        ItemCopyForTool, JDPrintForTool, JPPrintForTool, MLSPrintForTool, MackPackage, MakeVideoForTool, MdPrint,
        MengdianPrint, MobileDescForTool, MogujiePrint, OrderPrintForTool, OrderQueryForTool, PDDPrintForTool,
        PelrenixPrintForTool, PqdPrintForTool, SalesStatisticForTool, SelfOrderPrintForTool, SuningPrintForTool,
        TaobaoItemDelForTool, TaobaoItemEditForTool, TaobaoItemImportForTool, VIPPrint, WeidianPrintForTool,
        YHDPrintForTool, YouzPrintForTool, Zhe800Print, ZzptPrintForTool
    }

    /// <summary>Answer of the activity server (banner and tips page).</summary>
    public class GetActiveUrlResponse
    {
        public bool IsError { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string ActiveUrl { get; set; }
        public string ActivePic { get; set; }
        public string OrderUrl { get; set; }
    }

    public class Active
    {
        public string OrderUrl { get; set; }
        public string ActiveMessage { get; set; }
    }

    public class ActiveResponse
    {
        public string ActiveTile { get; set; }
        public IList<Active> Active { get; set; }
    }

    public class ActiveUrlRssponse
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public IList<ActiveResponse> ActiveResponse { get; set; }
    }

    /// <summary>Asks the activity server which activity to show for the user's shops.</summary>
    public static class ActiveUrlGetService
    {
        public static string Domain { get; set; }

        public static GetActiveUrlResponse GetActiveUrl(Dictionary<string, DateTime> shopList)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                if (shopList != null)
                {
                    foreach (KeyValuePair<string, DateTime> pair in shopList)
                    {
                        if (sb.Length > 0) sb.Append(";");
                        sb.Append(pair.Key).Append(",").Append(pair.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }
                string url = (Domain ?? "").TrimEnd('/') + "/Handlers/GetActiveUrlHandler.ashx?Format=json&Shops="
                    + Uri.EscapeDataString(sb.ToString());
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = 10000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    GetActiveUrlResponse answer = JsonConvert.DeserializeObject<GetActiveUrlResponse>(reader.ReadToEnd());
                    if (answer == null)
                    {
                        return new GetActiveUrlResponse { IsError = true, ErrorCode = "-1", ErrorMessage = "空的返回" };
                    }
                    if (answer.ErrorCode != null && answer.ErrorCode != "0")
                    {
                        answer.IsError = true;
                    }
                    return answer;
                }
            }
            catch (Exception ex)
            {
                return new GetActiveUrlResponse { IsError = true, ErrorCode = "-1", ErrorMessage = ex.Message };
            }
        }
    }

    /// <summary>Shows the activity page; the order button opens the order page in the browser.</summary>
    public class ActiveTipsView : Form
    {
        private readonly WebBrowser _browser = new WebBrowser();
        private readonly Button _btnOrder = new Button();

        public string ActiveUrl { get; set; }
        public string OrderUrl { get; set; }

        public ActiveTipsView()
        {
            this.Text = "活动";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(600, 420);
            _browser.Dock = DockStyle.Fill;
            _btnOrder.Text = "立即订购";
            _btnOrder.Dock = DockStyle.Bottom;
            _btnOrder.Click += (s, e) => { if (!string.IsNullOrEmpty(OrderUrl)) UrlUtil.OpenUrlUseDefaultBrowser(OrderUrl); };
            this.Controls.Add(_browser);
            this.Controls.Add(_btnOrder);
            this.Load += (s, e) =>
            {
                try { if (!string.IsNullOrEmpty(ActiveUrl)) _browser.Navigate(ActiveUrl); } catch (Exception ex) { Log.WriteLog(ex); }
            };
        }
    }
}
