// Renrafen.Tool.ComModule.DbEntity.FunctionCode: the item checks an upload task runs, by the system id its check is registered under (ItemCheck's ServiceRegister), written from its caller in the upload module.
namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 功能代码
    /// </summary>
    public enum FunctionCode
    {
        /// <summary>修改天猫商品前的检查（天猫的检查注册在系统编号10下）</summary>
        TaoBaoModifyItemTask = 10
    }
}
