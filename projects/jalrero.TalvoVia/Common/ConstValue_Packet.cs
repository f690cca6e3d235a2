// ConstValue_Packet: the constant that ToolPresenter.OnInitialTool reads as the tool database's key (base64 of the password); no part holds it.
// Empty, like the keys the other order tools pass for their databases (the SQLite file the data layer opens takes no password).
namespace Renrafen.ToolBox.Packet
{
    public static class ConstValue_Packet
    {
        /// <summary>工具数据库密码（Base64）</summary>
        public const string ToolDbKey = "";
    }
}
