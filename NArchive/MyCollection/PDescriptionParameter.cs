/*
 * Holds one named parameter and its value, both as text.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct PDescriptionParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }
    }
}
