using System.Collections.Generic;
using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// The reference tables of a section of the archive at <see cref="Main.temporary"/>
    /// </summary>
    public class GeneralInfo
    {
        private readonly NArchiveCoding.Environment.GeneralInfo info;

        public GeneralInfo(string section)
        {
            info = new NArchiveCoding.Environment.GeneralInfo(Main.temporary, section);
        }

        public List<TInfoTrade> Trade => info.Trade;

        public TInfo[] References => info.References;

        public TInfo[] Literature => info.Literature;

        public List<TInfoFinds> Finds => info.Finds;

        public TInfo[] Museums => info.Museums;
    }
}
