namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 选择要下载的商品（网店的商品列表刷新后开始）
    /// </summary>
    public interface ISelectCreateDescItemPresenter
    {
        void Start();
    }
}
