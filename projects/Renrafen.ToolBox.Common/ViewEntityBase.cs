using System;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 界面实体基类：保存校验出的错误信息及出错的字段（名称或控件）
    /// Base of the view entities: holds the error found by a check and what it is about (a field
    /// name or a control), until the view shows and clears it.
    /// </summary>
    [Serializable]
    public class ViewEntityBase
    {
        private string _errInfo = string.Empty;

        [NonSerialized]
        private object _errObject = null;

        /// <summary>
        /// 设置错误信息
        /// </summary>
        /// <param name="errInfo">错误信息</param>
        public void SetErrInfo(string errInfo)
        {
            this.SetErrInfo(errInfo, null);
        }

        /// <summary>
        /// 设置错误信息及出错的对象
        /// </summary>
        /// <param name="errInfo">错误信息</param>
        /// <param name="errObject">出错的字段名称或控件</param>
        public void SetErrInfo(string errInfo, object errObject)
        {
            this._errInfo = errInfo ?? string.Empty;
            this._errObject = errObject;
        }

        /// <summary>
        /// 获取错误信息；没有错误时返回空串
        /// </summary>
        /// <param name="errObject">出错的字段名称或控件</param>
        public string GetError(out object errObject)
        {
            errObject = this._errObject;
            return this._errInfo;
        }

        /// <summary>
        /// 清除错误信息
        /// </summary>
        public void ClearError()
        {
            this._errInfo = string.Empty;
            this._errObject = null;
        }
    }
}
