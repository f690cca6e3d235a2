namespace KD.Api.Response
{
    /// <summary>
    /// Success ("true"/"false") besides the members inherited from KdResponse.
    /// </summary>
    public partial class PushOrderInfoResponse : KdResponse
    {
        public string Success { get; set; }
    }
}
