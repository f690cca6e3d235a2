/*
 * Extends PelrenixClient with a retry count and a default auth code property. Both constructors
 * hand every credential, and optionally a format, straight to the base client, then make sure
 * RetryNum is at least 1. The single-argument ExecuteWithRetryTime is the entry the order service
 * uses, and it forwards to a two-argument overload.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Pelrenix.Api;
using DbEntity = Renrafen.ToolBox.DbEntity;
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX
{
    using System.Xml.Serialization;
    using Pelrenix.Api.Request;
    using Pelrenix.Api.Response;

    /// <summary>
    /// 扩展默认的FlwClient，加入重试功能
    /// </summary>
    partial class DefaultPelrenixClientExtend : PelrenixClient
    {
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryNum { get; set; }
        public string defaultAuthcode { get; set; }
        internal DefaultPelrenixClientExtend(string serverUrl, string appKey, string appSecret, string userKey, string userEncryptKey, string renrafenPassword)
            : base(serverUrl, appKey, appSecret, userKey, userEncryptKey, renrafenPassword)
        {
            // An int property that has not been given a value reads 0, so a freshly built client
            // starts with a count of one.
            if (this.RetryNum <= 0)
            {
                this.RetryNum = 1;
            }
        }

        internal DefaultPelrenixClientExtend(string serverUrl, string appKey, string appSecret, string userKey, string userEncryptKey, string renrafenPassword, string format)
            : base(serverUrl, appKey, appSecret, userKey, userEncryptKey, renrafenPassword, format)
        {
            if (this.RetryNum <= 0)
            {
                this.RetryNum = 1;
            }
        }
        /// <summary>
        /// 自动重试功能执行Request
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T ExecuteWithRetryTime<T>(IPelrenixRequest<T> request) where T : PelrenixResponse
        {
            // The request's declared response type fixes T, so callers get the typed response
            // without casting.
            return this.ExecuteWithRetryTime(request, 0);
        }
    }
}
