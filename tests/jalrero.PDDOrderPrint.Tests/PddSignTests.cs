using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using OBLALIA.Parser;
using OBLALIA.Request;
using OBLALIA.Response;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// The platform's sign: upper-case hex MD5 of secret + the sent form fields (key + value, sorted by key) + secret.
    /// </summary>
    public class PddSignTests
    {
        private static string Sign(IDictionary<string, string> sent)
        {
            string text = "secret" + string.Concat(sent.Where(p => p.Key != "sign").OrderBy(p => p.Key, System.StringComparer.CurrentCulture).Select(p => p.Key + p.Value)) + "secret";
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }

        [Fact]
        public void OnlineCreateIsSignedInUpperCaseHexLikeTheOtherCalls()
        {
            IDictionary<string, string> sent = new OnlineCreateRequest { OrderSn = "A1", TrackingNumber = "YT1", ShippingId = "85" }.GetParameters("key", "secret", "tok-1");
            Assert.Equal(Sign(sent), sent["sign"]);
        }

        [Fact]
        public void DecryptBatchSignsEveryFormFieldAndNotTheHeaderOnes()
        {
            IDictionary<string, string> sent = new PddOpenDecryptBatch2Request { pdd_control_type = "c1", mall_id = 9001, outer_platform = 1, X_PDD_Pati = "1", Data_List = "[]" }.GetParameters("key", "secret", "tok-1");
            Assert.Equal("9001", sent["mall_id"]);
            // X_PDD_Pati goes out as the X-PDD-Pati header (PDDClient.sendByPost2), so the form the platform checks has no such field.
            Assert.Equal(Sign(sent.Where(p => p.Key != "X_PDD_Pati").ToDictionary(p => p.Key, p => p.Value)), sent["sign"]);
        }

        [Fact]
        public void AnIncrementalRefundListWithAnUnconfirmedRefundIsRead()
        {
            RefundListIncrementGetResponse rsp = new PDDParser().ParseToJson<RefundListIncrementGetResponse>(
                "{\"refund_increment_get_response\":{\"total_count\":2,\"refund_list\":[{\"id\":1,\"confirm_time\":null,\"created_time\":\"2026-12-01 10:00:00\"}," +
                "{\"id\":2,\"confirm_time\":\"2026-12-02 10:00:00\",\"created_time\":\"2026-12-01 11:00:00\"}]}}");
            Assert.Equal(2, rsp.RefundIncrementGetResponse.RefundList.Count);
        }
    }
}
