/*
 * Declares a public presenter whose Start receives a string array of arguments.
 */
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IPresenter
{
    public  interface IProgramPresenter : IPresenterBase
    {
        void Start(string[] args);
    }
}
