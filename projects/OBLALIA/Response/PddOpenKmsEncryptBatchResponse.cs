/*
 * Maps a batch-encryption reply. Under open_kms_encrypt_batch_response there is a list, and each
 * entry pairs the plain input with its encrypted form, its data type, a search flag and its own
 * success flag.
 */
using System;
using System.Collections.Generic;
using OBLALIA;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// 批量加密<see cref="OBLALIA.Response.PddOpenKmsEncryptBatchResposne"/>
    /// </summary>
    public class PddOpenKmsEncryptBatchResposne : PDDResponse
    {
        /// <summary>
        ///返回数据
        /// </summary>
        [JsonProperty("open_kms_encrypt_batch_response")]
        public OpenKmsEncryptBatchResponse Response
        {
            get;
            set;
        }

    }

    /// <summary>
    /// DataEncryptList stays null when the reply lacks data_encrypt_list, so check it before
    /// iterating.
    /// </summary>
    public class OpenKmsEncryptBatchResponse
    {
        /// <summary>
        /// 加密数据list
        /// </summary>
        [JsonProperty("data_encrypt_list")]
        public IList<DataEncrypt> DataEncryptList
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Success is reported per item, so one reply can mix encrypted and failed entries. Check
    /// Success before using Data_Encrypt.
    /// </summary>
    public class DataEncrypt
    {
        /// <summary>
        /// 加密后的数据
        /// </summary>
        [JsonProperty("data_encrypt")]
        public string Data_Encrypt
        {
            get;
            set;
        }

        /// <summary>
        /// 加密前的数据
        /// </summary>
        [JsonProperty("data")]
        public string Data
        {
            get;
            set;
        }
        /// <summary>
        /// 加密数据类型
        /// </summary>
        [JsonProperty("type")]
        public string Type
        {
            get;
            set;
        }

        /// <summary>
        /// 是否开启search
        /// </summary>
        [JsonProperty("search")]
        public bool Search
        {
            get;
            set;
        }

        /// <summary>
        /// 加密是否成功
        /// </summary>
        [JsonProperty("success")]
        public bool Success
        {
            get;
            set;
        }
    }
}
