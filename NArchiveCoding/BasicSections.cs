/*
 * Declares seven basic sections, implicitly numbered zero through six in declaration order.
 */
namespace NArchiveCoding
{
    public enum BasicSections
    {
        Trade1999,
        Trade2000,
        Literature,
        Finds,
        Museums,
        Forums,
        Others
    }
}
