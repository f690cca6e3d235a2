using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.View;
using Renrafen.ToolBox.ViewEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Presenter
{
    /// <summary>
    /// 运费结算的网点设置：把各快递公司的网点和发件人交给结算服务
    /// Lattice points for settling freight accounts. The points go to the settlement service
    /// (reached through the Login domain) with the registered EBusinessID and AppKey; its refusal
    /// is handed back to the view as the message to show.
    /// </summary>
    class SetLatticePointPresenter : ISetLatticePointPresenter
    {
        public void Start()
        {
            using (SetLatticePointView view = new SetLatticePointView())
            {
                view.Presenter = this;
                view.InitalView();
                view.ShowDialog();
            }
        }

        public string SettlementApiInvoke(IList<LatticePointViewEntity> entityList)
        {
            if (entityList == null || entityList.Count == 0)
            {
                return "请填写网点信息";
            }
            string eBusinessId = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            string appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
            if (string.IsNullOrEmpty(eBusinessId) || string.IsNullOrEmpty(appKey))
            {
                return "未成功注册，无法进行运费结算";
            }
            try
            {
                KdSDK.request.SettlementApiInvokeRequest request = new KdSDK.request.SettlementApiInvokeRequest();
                request.EBusinessID = eBusinessId;
                request.AppKey = appKey;
                request.Data = ToJson(entityList);
                KD.Api.KdClient client = new KD.Api.KdClient(GetSettlementUrl());
                KdSDK.response.SettlementApiInvokeResponse response = client.Execute(request);
                if (response == null)
                {
                    return "网点设置失败：结算服务无响应";
                }
                if (!response.Success)
                {
                    return "网点设置失败：" + response.Reason;
                }
                SavePoints(entityList);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog("网点设置失败", ex);
                return "网点设置失败：" + ex.Message;
            }
        }

        public IList<LatticePointViewEntity> GetBranchData(string cpCode)
        {
            // 已设置的网点按快递公司保存在用户配置中
            IList<LatticePointViewEntity> points = new List<LatticePointViewEntity>();
            string saved = ConfigData.GetUserConfig("AppConfig", "KdnLatticePoint", cpCode, "");
            if (string.IsNullOrEmpty(saved))
            {
                return points;
            }
            foreach (string line in saved.Split(';'))
            {
                string[] parts = line.Split(',');
                if (parts.Length >= 3 && !string.IsNullOrEmpty(parts[0]))
                {
                    LatticePointViewEntity point = new LatticePointViewEntity();
                    point.CpCode = cpCode;
                    point.PointName = parts[0];
                    point.SenderName = parts[1];
                    point.SenderMobile = parts[2];
                    points.Add(point);
                }
            }
            return points;
        }

        /// <summary>
        /// 设置成功的网点按快递公司存入用户配置，GetBranchData 从中读取
        /// </summary>
        private static void SavePoints(IList<LatticePointViewEntity> entityList)
        {
            Dictionary<string, StringBuilder> byCompany = new Dictionary<string, StringBuilder>();
            foreach (LatticePointViewEntity point in entityList)
            {
                StringBuilder sb;
                if (!byCompany.TryGetValue(point.CpCode ?? string.Empty, out sb))
                {
                    sb = new StringBuilder();
                    byCompany[point.CpCode ?? string.Empty] = sb;
                }
                sb.Append(point.PointName).Append(',').Append(point.SenderName).Append(',').Append(point.SenderMobile).Append(';');
            }
            foreach (KeyValuePair<string, StringBuilder> item in byCompany)
            {
                ConfigData.SetUserConfig("AppConfig", "KdnLatticePoint", item.Key, item.Value.ToString());
            }
        }

        private static string GetSettlementUrl()
        {
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            return domain.TrimEnd('/') + "/settlement/settlementApiInvoke.json";
        }

        private static string ToJson(IList<LatticePointViewEntity> entityList)
        {
            StringBuilder sb = new StringBuilder("[");
            for (int i = 0; i < entityList.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append(Newtonsoft.Json.JsonConvert.SerializeObject(entityList[i]));
            }
            return sb.Append("]").ToString();
        }
    }
}
