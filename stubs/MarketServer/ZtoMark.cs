// Stand-in for the ZTO courier service: the short address (大头笔) of a receiver, asked without an account (order.marke).
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// content: {"send_province","send_address","receive_province","receive_address"}, the provinces as "province,city,district";
    /// the mark is the receiver's city and district, as order.submit gives it.
    /// </summary>
    public partial class Zto
    {
        private string Mark(MarketCall call)
        {
            JObject content;
            try
            {
                content = JObject.Parse(call.Form["content"] ?? string.Empty);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                throw new MarketError("S03", "content is no JSON object");
            }
            string[] area = ((string)content["receive_province"] ?? string.Empty).Split(',');
            if (area.Length < 2)
            {
                throw new MarketError("S04", "receive_province is no \"province,city,district\"");
            }
            return new JObject { ["result"] = "true", ["keys"] = new JObject { ["mark"] = string.Join(" ", area, 1, area.Length - 1) } }.ToString();
        }
    }
}
