/*
 * Lists four value input kinds: select, checkbox, plain input and file input.
 */
namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{

    public enum ValueTypeEnum { Select, Checkbox, Input, FileInput }
}
