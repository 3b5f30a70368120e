/*
 * Enumerates three editable-item values; UNLOCK is the default zero value.
 */
namespace OBRETIX.ItemContent.Editable
{
    public enum Type
    {
        UNLOCK,
        USE,
        EDIT
    }
}
