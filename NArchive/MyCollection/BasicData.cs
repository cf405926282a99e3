/*
 * Holds an object's descriptive identity as plain strings, from name and region through ruler to
 * nominal and year; unset fields stay null.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct BasicData
    {
        public string Name { get; set; }
        public string Region { get; set; }
        public string Mint { get; set; }
        public string Periode { get; set; }

        public string Issuer { get; set; }

        public string Ruler { get; set; }

        public string Appelation { get; set; }

        public string Nominal { get; set; }

        public string Year { get; set; }
    }
}
