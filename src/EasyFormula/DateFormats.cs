/*
 * Names two date display styles, each pinned to an explicit integer value.
 */
namespace EasyFormula
{
    public enum DateFormats
    {
        ShortDate = 0,
        LongDate = 1,
    }
}
