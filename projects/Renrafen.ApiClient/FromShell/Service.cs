// Client of the vendor's user-service server (subscribed services, messages, questions, online check), written from the shell's callers; stubs/SignInServer stands in for the server.
using System;
using System.Collections.Generic;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 用户服务：订购的服务、消息、工具问答、在线确认；都以登录得到的会话序号调用
    /// User services, called with the session sequence from the sign-in. The server's address is
    /// AppConfig/Domain/UserService (the Login domain when not set).
    /// </summary>
    public static class UserService
    {
        /// <summary>
        /// 取用户订购某服务的情况（到期时间、版本）；未订购时服务器答 ErrorCode 1006
        /// </summary>
        public static GetUserServiceResponse GetUserService(string sequence, string serviceCode, string shopName = "", bool isTest = false)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["Sequence"] = sequence;
            parms["ServiceCode"] = serviceCode;
            parms["ShopName"] = shopName;
            parms["IsTest"] = isTest ? "1" : "0";
            return ApiInvoker.Invoke<GetUserServiceResponse>(ApiInvoker.UserServiceDomain, "UserService/GetUserService", parms);
        }

        /// <summary>
        /// 取某时间之后的用户消息
        /// </summary>
        public static GetUserMsgsResponse GetUserMsgsNew(int productId, string sequence, DateTime lastUpdateTime, string msgType)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["ProductId"] = productId.ToString();
            parms["Sequence"] = sequence;
            parms["LastUpdateTime"] = ApiInvoker.ToTimeString(lastUpdateTime);
            parms["MsgType"] = msgType;
            return ApiInvoker.Invoke<GetUserMsgsResponse>(ApiInvoker.UserServiceDomain, "UserService/GetUserMsgs", parms);
        }

        /// <summary>
        /// 取工具的问答
        /// </summary>
        public static GetProductAsksResponse GetProductAsks(string sequence, string productCode)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["Sequence"] = sequence;
            parms["ProductCode"] = productCode;
            return ApiInvoker.Invoke<GetProductAsksResponse>(ApiInvoker.UserServiceDomain, "UserService/GetProductAsks", parms);
        }

        /// <summary>
        /// 在线确认（保持会话）
        /// </summary>
        public static BaseResponse OnlineConfirm(string sequence)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["Sequence"] = sequence;
            return ApiInvoker.Invoke<BaseResponse>(ApiInvoker.UserServiceDomain, "UserService/OnlineConfirm", parms);
        }
    }

    /// <summary>
    /// 订购服务的情况
    /// </summary>
    public class GetUserServiceResponse : BaseResponse
    {
        /// <summary>
        /// 到期时间
        /// </summary>
        public string ExpiryDate { get; set; }

        /// <summary>
        /// 版本号：0 试用版
        /// </summary>
        public string VersionNum { get; set; }

        public string VersionName { get; set; }

        /// <summary>
        /// 服务限额
        /// </summary>
        public string Limits { get; set; }
    }

    /// <summary>
    /// 用户消息
    /// </summary>
    public class GetUserMsgsResponse : BaseResponse
    {
        public Msg[] MsgList { get; set; }

        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 一条用户消息
    /// </summary>
    public class Msg
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string CrtDate { get; set; }

        public int IsDo { get; set; }

        public int IsRead { get; set; }

        public int IsReadDel { get; set; }

        public int IsSendDel { get; set; }

        public string Receiver { get; set; }

        public int ReId { get; set; }

        public string Sender { get; set; }

        public string SenderName { get; set; }
    }

    /// <summary>
    /// 工具问答
    /// </summary>
    public class GetProductAsksResponse : BaseResponse
    {
        public ProductAsk[] ProductAsks { get; set; }
    }

    /// <summary>
    /// 一条工具问答
    /// </summary>
    public class ProductAsk
    {
        public string UserName { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string ReContent { get; set; }

        public string CrtDate { get; set; }

        public int IsCheck { get; set; }

        public int IsDone { get; set; }

        public int SendPoints { get; set; }
    }
}
