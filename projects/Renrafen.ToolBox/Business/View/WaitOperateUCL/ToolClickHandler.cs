namespace Renrafen.ToolBox.Business.View.WaitOperateUCL
{
    /// <summary>
    /// 用途：工具点击事件
    /// </summary>
    public delegate void ToolClickHandler(string toolCode,string[] parms);

}
