using System;
using System.Collections.Generic;
using PelleVio.Util;

namespace PelleVio
{
    /// <summary>
    /// 请求接口基础类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class VDUploadRequest<T> : IRequest<T> where T : VResponse
    {
        /// <summary>
        /// Stays null until AddBusinessParam or the setter assigns it, so readers must handle null.
        /// </summary>
        private VDictionary businessParams;

        /// <summary>
        /// 获取业务参数
        /// </summary>
        public VDictionary BusinessParams { get { return this.businessParams; } set { this.businessParams = value; } }

        /// <summary>
        /// API名称
        /// </summary>
        /// <returns></returns>
        public abstract String GetApiName();

        /// <summary>
        /// API版本号
        /// </summary>
        /// <returns></returns>
        public abstract String GetApiVsersion();

        /// <summary>
        /// 逻辑验证
        /// </summary>
        public abstract void Validate();
        /// <summary>
        /// 业务参数值
        /// </summary>
        /// <returns></returns>
        public abstract IDictionary<string, FileItem> GetFileParameters();
        /// <summary>
        /// 业务参数值
        /// </summary>
        /// <returns></returns>
        public abstract IDictionary<string, string> GetBusinessParams();

        /// <summary>
        /// 添加业务参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddBusinessParam(string key, string value)
        {
            // Creates the map on first use, so callers need not initialise it before adding
            // parameters.
            if (BusinessParams == null)
                BusinessParams = new VDictionary();
            BusinessParams.Add(key, value);
        }

    }
}
