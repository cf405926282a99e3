using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// The further info of a type (description, rarity, reference lists) in the archive at <see cref="Main.temporary"/>
    /// </summary>
    public class FurtherCoinInfo
    {
        private readonly string section;
        private readonly string nr;

        public FurtherCoinInfo(string section, string nr)
        {
            this.section = section;
            this.nr = nr;
        }

        public FurtherInfo Information
        {
            get { return new NArchiveCoding.Environment.FurtherCoinInfo(Main.temporary, section, nr).Information; }
            set { new DataSetting.FurtherCoinInfo(Main.temporary, section, nr).Information = value; }
        }
    }
}
