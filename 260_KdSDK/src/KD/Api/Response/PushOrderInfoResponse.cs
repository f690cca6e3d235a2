namespace KD.Api.Response
{
    /// <summary>
    /// No fields of its own; only the members inherited from KdResponse are read.
    /// </summary>
    public partial class PushOrderInfoResponse : KdResponse
    {
    }
}
