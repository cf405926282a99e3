/*
 * Declares four tag kinds; Findspot is zero and Others is three.
 */
namespace NArchiveCoding
{
    public enum CTagKind
    {
        Findspot,
        Mint,
        HistoricLocation,
        Others
    }
}
