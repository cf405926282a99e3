/*
 * Pairs one archive section with the numbers filed under it.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct ArchiveReference
    {
        public string Section { get; set; }
        public string[] Nr { get; set; }
    }
}
