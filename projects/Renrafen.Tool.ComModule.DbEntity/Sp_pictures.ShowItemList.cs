// Renrafen.Tool.ComModule.DbEntity.Sp_pictures: the typed copy that the ShowItemList module's picture replacement takes, written from its caller.
namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_pictures
    {
        public new Sp_pictures Clone()
        {
            return (Sp_pictures)base.Clone();
        }
    }
}
