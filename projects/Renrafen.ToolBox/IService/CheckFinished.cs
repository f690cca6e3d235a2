/*
 * Declares a callback that carries a dictionary of int keys to string info.
 */
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    public delegate void CheckFinished(Dictionary<int, string> shopCheckInfo);
}
