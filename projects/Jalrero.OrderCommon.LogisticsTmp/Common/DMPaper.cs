namespace Jalrero.OrderCommon.LogisticsTmp.Common
{
    /// <summary>
    /// Windows paper-size codes (DEVMODE dmPaperSize) for a report's DesignPaperSize; the template manager sets the
    /// user-defined size, whose width and length come from the template.
    /// </summary>
    public static class DMPaper
    {
        public const short DMPAPER_USER = 256;
    }
}
