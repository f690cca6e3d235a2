using JALDATRO.Common;

namespace JALDATRO.Response
{
    /// <summary>
    /// Empty body: only the members inherited from MELLEDORResponse are filled when this reply is read.
    /// </summary>
    public class AddressConfirmResponse : MELLEDORResponse
    {
    }
}
