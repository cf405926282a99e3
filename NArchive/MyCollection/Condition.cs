/*
 * Holds an object's condition as three free-text strings: grade, overall state and features.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct Condition
    {
        public string Degree { get; set; }
        public string GeneralCondition { get; set; }
        public string Characteristics { get; set; }
    }
}
