// Tools whose pending tasks StartPageDao lists on the start page (ImportTool = 导入任务,
// CopyTool = 搬家任务). The names are the tool codes; missing from the first commit.
namespace Renrafen.ToolBox.Dao
{
    public enum FunToolEnum
    {
        ImportTool,
        CopyTool
    }
}
