/*
 * Enumerates three currency values, with NONE as the default zero value.
 */
namespace OBRETIX.ItemContent
{
    public enum Currencies
    {
        NONE,
        COIN,
        DIAMOND
    }
}
