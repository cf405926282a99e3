/*
 * Reads a section's reference tables through one archive-layer object and writes them through
 * another. Both are bound at construction to the section and to the root Main.temporary had at
 * that moment. Each getter reads from the reading object, and each setter hands the whole table to
 * the writing one. DetailsForm reads these tables to fill its grids and assigns them back on
 * saving.
 */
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
        private readonly DataSetting.GeneralInfo setting;

        public GeneralInfo(string section)
        {
            info = new NArchiveCoding.Environment.GeneralInfo(Main.temporary, section);
            setting = new DataSetting.GeneralInfo(Main.temporary, section);
        }

        public List<TInfoTrade> Trade { get { return info.Trade; } set { setting.Trade = value; } }

        public TInfo[] References { get { return info.References; } set { setting.References = value; } }

        public TInfo[] Literature { get { return info.Literature; } set { setting.Literature = value; } }

        public List<TInfoFinds> Finds { get { return info.Finds; } set { setting.Finds = value; } }

        public TInfo[] Museums { get { return info.Museums; } set { setting.Museums = value; } }

        public Sovereign[] Sovereigns { get { return info.Sovereigns; } set { setting.Sovereigns = value; } }

        public List<TInfoMints> Mints { get { return info.Mints; } set { setting.Mints = value; } }

        public List<TInfoCurrencyArea> CurrencyAreas { get { return info.CurrencyAreas; } set { setting.CurrencyAreas = value; } }
    }
}
