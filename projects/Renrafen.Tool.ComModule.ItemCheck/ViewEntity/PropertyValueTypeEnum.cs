/*
 * Enumerates kinds of HTML input with fixed integer values, from select lists to file inputs.
 */
namespace Renrafen.Tool.ComModule.ItemCheck.ViewEntity
{
    public enum HtmlInputTypeEnum
    {
        Select=0,
        Checkbox=1,
        Input=2,
        FileInput=3
    }
}
