/*
 * Declares four sovereignty kinds; Secular is zero and NoInformation is three.
 */
namespace NArchiveCoding
{
    public enum SovereignityKind
    {
        Secular,
        Clerical,
        Municipal,
        NoInformation
    }
}
