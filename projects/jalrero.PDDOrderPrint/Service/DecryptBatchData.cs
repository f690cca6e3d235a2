// DecryptBatchData: the decrypted receiver name, phone and address of one order that DownloadOfPDDOrderDetailService.GetDecryptData collects by order number (no part holds it).
namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// 一个订单的脱敏解密结果（收件人、电话、地址）
    /// </summary>
    public class DecryptBatchData
    {
        public string decryptMaskName { get; set; }
        public string decryptMaskPhone { get; set; }
        public string decryptMaskAddress { get; set; }
    }
}
