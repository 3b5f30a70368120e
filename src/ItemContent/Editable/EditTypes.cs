/*
 * Enumerates two edit kinds for items: Background and Header.
 */
namespace OBRETIX.ItemContent.Editable
{
    public enum EditTypes
    {
        Background,
        Header
    }
}
