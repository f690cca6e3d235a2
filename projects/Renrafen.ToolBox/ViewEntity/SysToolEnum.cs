namespace Renrafen.ToolBox.ViewEntity
{
    public enum SysToolEnum
    {
        /// <summary>
        /// 空默认值
        /// </summary>
        None=0,
        /// <summary>
        /// The values are explicit. Keep existing numbers unchanged.
        /// </summary>
        Tool_StartPage=1,
        /// <summary>
        /// 由 RenrafenData.NeedSetupTool / SetupTool 安装或升级的工具
        /// </summary>
        Tool_OK=2,
        Tool_ShopSet=3,
        Tool_ViewTool=4,        
        Tool_DownOrUpgrade=5,     
        Tool_UseHelp=6,     
        Tool_SettleAccounts=7,     
    }
}
