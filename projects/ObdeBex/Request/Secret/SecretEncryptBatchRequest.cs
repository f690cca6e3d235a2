/*
 * Names the batch encrypt-or-decrypt API and its version. It sends the sources list as one JSON
 * array string, followed by any extra BusinessParams.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ObdeBex.Response.Secret;

namespace ObdeBex.Request.Secret
{
  /// <summary>
  /// 批量加密或者解密
  /// </summary>
  public class SecretEncryptBatchRequest : BaseRequest<SecretEncryptBatchResponse>
  {
    /// <summary>
    /// 批量加密或者解密
    /// </summary>
    public List<string> sources { get; set; }

    public override string GetApiName()
    {
      return "garrerix.cloud.secret.encrypt.batch/1.0.0";
    }

    public override string GetApiVsersion()
    {
      return "4.0";
    }

    public override IDictionary<string, string> GetBusinessParams()
    {
      MDictionary dic = new MDictionary();
      // Sends the whole list as one serialized JSON value, e.g. ["a","b"]; a null list becomes the
      // text null.
      dic.Add("sources", JsonConvert.SerializeObject(this.sources));

      if (this.BusinessParams != null)
      {
        dic.AddAll(this.BusinessParams);
      }
      return dic;
    }

    /// <summary>
    /// Performs no checks, so an empty or null sources list is still sent.
    /// </summary>
    public override void Validate()
    {
    }
  }
}
