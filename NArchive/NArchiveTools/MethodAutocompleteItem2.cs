using FastColoredTextBoxNS;

namespace NArchiveTools
{
    /// <summary>
    /// A completion of the Archive Console: a member of env or ds, written as "env.Name(/*parameters*/)"
    /// </summary>
    public class MethodAutocompleteItem2 : AutocompleteItem
    {
        /// <summary>
        /// Passes the text unchanged to the base completion item.
        /// </summary>
        public MethodAutocompleteItem2(string text) : base(text)
        {
        }
    }
}
