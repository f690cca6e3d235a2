/*
 * Base class for every typed response. It holds the platform's result code and messages, a nested
 * error object and the raw reply text, and it merges two error-message fields when they are read.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace KSSDK.Common
{
    /// <summary>
    /// 快手响应。
    /// </summary>
    [Serializable]
    public abstract class KSResponse
    {

		private string _errorMsg;
		private string _error_msg;

		/// <summary>
		/// 结果
		/// </summary>
		[JsonProperty("result")]
		public int result { get; set; }
		/// <summary>
		/// 接口结果信息
		/// </summary>
		[JsonProperty("message")]
		public string message { get; set; }
		/// <summary>
		/// 错误信息
		/// </summary>
		[JsonProperty("error_msg")]
		public string error_msg {
			// Joins errorMsg and error_msg with ";" only when both are non-empty, so "a" and "b"
			// give "a;b" and "a" with null gives "a". The setter stores only the second part.
			get {
				return _errorMsg + (!String.IsNullOrEmpty(_errorMsg) && !String.IsNullOrEmpty(_error_msg) ? ";" : "") + _error_msg;
			}
			set {
				_error_msg = value;
			}
		}

		/// <summary>
		/// 错误信息
		/// </summary>
		[JsonProperty("errorMsg")]
		public string errorMsg {
			get {
				return _errorMsg;
			}
			set {
				_errorMsg = value;
			}
		}

		/// <summary>
		/// 原始请求结果（主要用于错误排查）。
		/// </summary>
		public string Body { get; set; }

		[JsonProperty("error_response")]
		public errorResponse errorResponse { get; set; }

	}
    public class errorResponse
    {
		[JsonProperty("error_code")]
		public string error_code { get; set;}
		[JsonProperty("error_msg")]
		public string error_msg { get; set;}
	}
}
