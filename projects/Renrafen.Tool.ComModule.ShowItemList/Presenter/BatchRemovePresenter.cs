/*
 * Presenter for a batch-edit view of item description entities. On construction it binds itself to
 * the view. It forwards display and selection calls to the view, and passes tag clearing and
 * content saves through to the service. The other methods work only on the entity list the caller
 * hands in: they check name prefixes, find an entity by item id, or reset one entity's new
 * description to its old one.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    using Renrafen.Tool.ComModule.ShowItemList.EntityHelper;
    using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
    using Renrafen.Tool.ComModule.ShowItemList.IService;
    using Renrafen.Tool.ComModule.ShowItemList.IView;
    using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
    using System;
    using System.Collections.Generic;

    public class BatchRemovePresenter : CommonBasePresenter, IBatchRemovePresenter
    {
        private IBatchRemoveView _batchRemoveView;
        private IBatchRemoveService _batchRemoveService;

        /// <summary>
        /// Setting the view's Presenter to this lets the view call back into these methods;
        /// registering the service hands it to the base presenter.
        /// </summary>
        public BatchRemovePresenter(IBatchRemoveView batchRemoveView, IBatchRemoveService batchRemoveService)
        {
            this._batchRemoveView = batchRemoveView;
            this._batchRemoveView.Presenter = this;
            this._batchRemoveService = batchRemoveService;
            base.RegisterService(this._batchRemoveService);
        }

        /// <summary>
        /// Returns true as soon as one entity's ItemName lacks the exact bracketed prefix, using an
        /// ordinal, case-exact comparison. An empty list gives false, as does a list where every
        /// name has the prefix.
        /// </summary>
        public bool CheckItem(IList<Sp_itemContentDescViewEntity> _viewEntityList)
        {
            foreach (Sp_itemContentDescViewEntity entity in _viewEntityList)
            {
                if (!entity.ItemName.StartsWith("(已保存)", StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }

        public string ClearATagMethods1(string itemcontentDesc)
        {
            return this._batchRemoveService.ClearATagMethods1(itemcontentDesc);
        }

        public string ClearATagMethods2(string itemcontentDesc)
        {
            return this._batchRemoveService.ClearATagMethods2(itemcontentDesc);
        }

        /// <summary>
        /// Searches linearly for the first entity with a matching ItemId. When none matches, the
        /// caller gets a new default entity rather than null.
        /// </summary>
        public Sp_itemContentDescViewEntity GetSp_itemContentDescViewEntity(int itemId, IList<Sp_itemContentDescViewEntity> _viewEntityList)
        {
            Sp_itemContentDescViewEntity entity = new Sp_itemContentDescViewEntity();
            foreach (Sp_itemContentDescViewEntity entity2 in _viewEntityList)
            {
                if (entity2.ItemId == itemId)
                {
                    entity = entity2;
                    break;
                }
            }
            return entity;
        }

        public void OnItemSelectedChanged(Sp_itemContentDescViewEntity selectedViewEntity, int selectIndex)
        {
            this._batchRemoveView.RefreshView(selectedViewEntity, selectIndex);
        }

        /// <summary>
        /// Builds an id-to-entity map in which a repeated ItemId keeps the last entity, so ids [5,
        /// 7, 5] map 5 to the third entry. If itemId is in the map, each entity equal to the stored
        /// one gets NewItemDesc reset to OldItemDesc. An empty list returns an empty map.
        /// </summary>
        public Dictionary<int, Sp_itemContentDescViewEntity> OnReturnProductDesc(int itemId, IList<Sp_itemContentDescViewEntity> viewEntityList)
        {
            Dictionary<int, Sp_itemContentDescViewEntity> dictionary = new Dictionary<int, Sp_itemContentDescViewEntity>();
            if (viewEntityList.Count > 0)
            {
                foreach (Sp_itemContentDescViewEntity entity in viewEntityList)
                {
                    dictionary[entity.ItemId] = entity;
                }
                if (dictionary.ContainsKey(itemId))
                {
                    foreach (Sp_itemContentDescViewEntity entity2 in viewEntityList)
                    {
                        if (dictionary[itemId] == entity2)
                        {
                            entity2.NewItemDesc = entity2.OldItemDesc;
                        }
                    }
                }
            }
            return dictionary;
        }

        public void Start(IList<Sp_itemContentDescViewEntity> spcontentdesc)
        {
            this._batchRemoveView.ShowView(spcontentdesc);
        }

        public void Update(int itemId, string content)
        {
            this._batchRemoveService.Update(itemId, content);
        }
    }
}
