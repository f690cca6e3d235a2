// Stand-in for the Grid++Report designer's selection kinds (grdesLib): what AxGRDesigner.GetObjectType answers; 0 is nothing selected.
namespace grdesLib
{
    public enum GRSelectionObjectType
    {
        gsoHeaderBandControl = 1,
        gsoFooterBandControl = 2,
        gsotTextObject = 3,
        gsotFieldObject = 4
    }
}
