/*
 * Enumerates three upgradeable-item values; CANT is the default zero value.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    public enum Type
    {
        CANT,
        UNLOCK,
        UPGRADE
    }
}
