/*
 * Numeric input rules: any value, or positive only.
 */
namespace Kontrolki.ZALTARENGrid.Enumeratory
{
    public enum NumericMask
    {
        AnyValue = 0,

        OnlyPositive = 1
    }
}
