/*
 * Holds where an object is and its state, with a flag marking it as deleted.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct ObjectStatus
    {
        public string Status { get; set; }
        public string Place { get; set; }
        public string Comment { get; set; }
        public bool Deleted { get; set; }
    }
}
