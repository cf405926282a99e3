/*
 * Keeps one serializable record per collection item and maps it to a folder named after its
 * inventory number under NArchive.Main.temporary + "_C/objects/". FromDirectory and FromInv read
 * that folder's data file through BinarySerialization; when the file is missing, they return an
 * empty item that carries only the inventory number. Save creates the folders and writes the data
 * file back. The same folder holds img.jpg, a 100-pixel-high thumb.jpg made from it, and Pictures
 * and Files subfolders that the copy helpers fill. ToTotalString flattens most fields into one
 * space-separated text for searching.
 */
using IntelligentPP;
using NArchive;
using NArchiveCoding;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace MyCollection
{
    [Serializable]
    public class CollectionObject
    {
        /// <summary>
        /// Backing field of Hidden. BinaryFormatter stores fields, so its value is kept in the data
        /// file.
        /// </summary>
        private bool _h;
        

        /// <summary>
        /// New items default to Coin; an item read from a data file gets the stored value.
        /// </summary>
        public ObjectKind ObjectKind { get; set; }= ObjectKind.Coin;

		public CollectionObject(string inv)
        {
            // InventoryNr is set only here (the setter is private) and by deserialization. It
            // fixes FolderPath, so assignment cannot move an item to another folder.
            InventoryNr = inv;
        }

        /// <summary>
        /// path is the item's folder. Without a data file, the folder's last name becomes the
        /// inventory number, e.g. "x/objects/A12/" trims to "x/objects/A12" and yields "A12"; all
        /// other properties stay null.
        /// </summary>
        public static CollectionObject FromDirectory(string path)
        {
            if (!File.Exists(path + "/data"))
            {
                return new CollectionObject(Path.GetFileName(path.Trim('/')));
            }

            return BinarySerialization.ReadFromBinaryFile<CollectionObject>(path + "/data");
        }
        public static CollectionObject FromInv(string inv)
        {
            // Built like FolderPath, so for an inventory number without slashes the fallback item
            // gets inv back as its number.
            var path = NArchive.Main.temporary + "_C/objects/" + inv;
            if (!File.Exists(path + "/data"))
            {
                return new CollectionObject(Path.GetFileName(path.Trim('/')));
            }

            return BinarySerialization.ReadFromBinaryFile<CollectionObject>(path + "/data");
        }
        /// <summary>
        /// Checks only for the folder, so it can be true while FromInv still returns an empty item
        /// because the data file is missing.
        /// </summary>
        public static bool Exists(string inv)
        {
            var path = NArchive.Main.temporary + "_C/objects/" + inv;
            return Directory.Exists(path);
        }

        public string ToTotalLowerString() => (ToTotalString()).ToLower();

		/// <summary>
		/// Parts are joined with single spaces, and a null string adds nothing. The lists go
		/// through the helpers, which return "" for null. BasicData, Acquisition, Selling,
		/// Condition, Value, MetaData, TechnicalData and Status must all be non-null, since their
		/// members are read directly. Dates and numbers use their default ToString formatting.
		/// </summary>
		public string ToTotalString()
        {
            return
                Description
                + " " + Comment
                + " " + BasicData.Appelation
                + " " + BasicData.Issuer
                + " " + BasicData.Name
                + " " + BasicData.Nominal
                + " " + BasicData.Periode
                + " " + BasicData.Region
                + " " + BasicData.Ruler
                + " " + BasicData.Year
                + " " + joinString(References)
                + " " + joinString(Tags)
                + " " + joinString(Proveniences)
                + " " + Acquisition.Background
                + " " + Acquisition.Comment
                + " " + Acquisition.Date
                + " " + Acquisition.Financing
                + " " + Acquisition.HammerPriceEUR
                + " " + Acquisition.PayedEUR
                + " " + Acquisition.Place
                + " " + Acquisition.PriceBaseEUR
                + " " + Acquisition.Seller
                + " " + Acquisition.SellerAddress
                + " " + Selling.Background
                + " " + Selling.Comment
                + " " + Selling.Date
                + " " + Selling.Buyer
                + " " + Selling.BuyerAddress
                + " " + Selling.PriceEUR
                + " " + Selling.Place
                + " " + Selling.PriceBaseEUR
                + " " + Condition.Characteristics
                + " " + Condition.Degree
                + " " + Condition.GeneralCondition
                + " " + Value.AnalyticDescription
                + " " + Value.HigherEstimateEUR
                + " " + Value.LowerEstimateEUR
                + " " + Value.ValueFormula
                + " " + MetaData.AccountKnown
                + " " + MetaData.AccountMinted
                + " " + MetaData.Comment
                + " " + MetaData.Rarity
                + " " + MetaData.RarityIndex
                + " " + TechnicalData.Blank
                + " " + TechnicalData.Centering
                + " " + TechnicalData.DiameterMin
                + " " + TechnicalData.DiameterMax
                + " " + TechnicalData.Material
                + " " + TechnicalData.Shape
                + " " + TechnicalData.StampPosition
                + " " + TechnicalData.Technic
                + " " + TechnicalData.Thickness
                + " " + TechnicalData.Weight
                + " " + VisualDescription
                + " " + joinVDP(VisualDescriptionParameters)
                + " " + ShortHistoricClassification
                + " " + Status.Comment
                + " " + Status.Place
                + " " + Status.Status
                + " " + InventoryNr
                + " " + Collection
                + " " + CollectionNr
                + " " + joinArchiveRef(ArchiveReferences)
                + " " + Label;
        }
        private string joinString(List<string> sl)
        {
            if (sl == null) return "";
            return string.Join(" ", sl);
        }
        private string joinVDP(List<PDescriptionParameter> sl)
        {
            if (sl == null) return "";
            // Each parameter contributes its name and then its value, in order, e.g. {Obv, Head}
            // and {Rev, Eagle} give "Obv Head Rev Eagle".
            return joinString(VisualDescriptionParameters.Select(x => new string[] { x.Parameter, x.Value }).SelectMany(x => x).ToList());
        }
        private string joinArchiveRef(List<ArchiveReference> lr)
        {
            if (lr == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach(var a in lr)
            {
                // A null Nr adds an empty string. Example: Nr {"12", "3"} in section "B" appends
                // "12 3 B ".
                sb.Append(joinString(a.Nr?.ToList()));
                sb.Append(" " + a.Section + " ");
            }
            return sb.ToString();
        }



        public List<string> References { get; set; }
        public List<string> Tags { get; set; }
        public List<string> Proveniences { get; set; }
        public Acquisition Acquisition { get; set; }
        public Selling Selling { get; set; }
        public Condition Condition { get; set; }
        public MarketValue Value { get; set; }
        public MetaData MetaData { get; set; }
        public TechnicalData TechnicalData { get; set; }
        public string VisualDescription { get; set; }
        public List<PDescriptionParameter> VisualDescriptionParameters { get; set; }
        public string ShortHistoricClassification { get; set; }
        public ObjectStatus Status { get; set; }
        public string InventoryNr { get; private set; }
        public string Collection { get; set; }
        public string CollectionNr { get; set; }
        public BasicData BasicData { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public List<ArchiveReference> ArchiveReferences { get; set; }
        public string Label { get; set; }
        public string HistoricBackground { get; set; }
        public string CoinBackground { get; set; }
        public string PersonaBackground { get; set; }
        public List<Coordinates> GeoLocations { get; set; }
        public List<GeoPolygram> GeoAreas { get; set; }

        public string FolderPath { get { return NArchive.Main.temporary + "_C/objects/" + InventoryNr; } }
        /// <summary>
        /// The getter has side effects. It may write the item's thumbnail and, the first time one
        /// is needed, the shared default picture under "_C/def_data/". That default is returned
        /// whenever the item has no thumbnail.
        /// </summary>
        public string ThumbPath
        {
            get
            {
                TryCreateThumb();
                var fullPath = FolderPath + "/thumb.jpg";
                if (!File.Exists(fullPath))
                {
                    fullPath = NArchive.Main.temporary + "_C/def_data/thumb.jpg";
                    Directory.CreateDirectory(NArchive.Main.temporary + "_C/def_data/");
                    if (!File.Exists(fullPath))
                    {
                        Icons.DefaultPicture.Save(fullPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                return fullPath;
            }
        }



        public void TryCreateThumb()
        {
            var thumbPath = FolderPath + "/thumb.jpg";
            var fullPath = FolderPath + "/img.jpg";
            // Does nothing once a thumbnail exists, so a replaced img.jpg is not picked up here;
            // CreateThumb regenerates it.
            if (!File.Exists(thumbPath) && File.Exists(fullPath))
            {
                try
                {
                    // The width keeps the aspect ratio at a height of 100, e.g. 800×400 becomes
                    // 200×100. Any failure, such as an unreadable image, is swallowed and leaves
                    // no thumbnail.
                    using (Bitmap bitmap = (Bitmap)Image.FromFile(fullPath))
                    using (Image thumb = Editing.Resize(bitmap, (int)(bitmap.Width * (100.0 / bitmap.Height)), 100))
                    {
                        thumb.Save(thumbPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Uses the same resize as TryCreateThumb but ignores any existing thumbnail, so it
        /// refreshes the thumbnail after img.jpg changes.
        /// </summary>
        public void CreateThumb() {
            var thumbPath = FolderPath + "/thumb.jpg";
            var fullPath = FolderPath + "/img.jpg";
            if (File.Exists(fullPath))
            {
                try
                {
                    using (Bitmap bitmap = (Bitmap)Image.FromFile(fullPath))
                    using (Image thumb = Editing.Resize(bitmap, (int)(bitmap.Width * (100.0 / bitmap.Height)), 100))
                    {
                        thumb.Save(thumbPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                catch { }
            }
        }

        public List<string[]> GetReferencesByArcSection(string section)
        {
            // Sections match by exact string equality. Each result is the Nr array of one matching
            // reference, in list order; no match gives an empty list.
            if (ArchiveReferences == null) return new List<string[]>();
            return
                ArchiveReferences
                .Where(x => x.Section == section)
                .Select(x => x.Nr)
                .ToList();
        }

        public override string ToString()
        {
            return Description;
        }
        public string IndividualDescription { get; set; }

		public double GetMaterialValue() => 0;
        public bool IsSold { get; set; }
        public bool IsInSelling { get; set; }
        public bool IsPresent { get; set; }

        public bool Hidden {
            get => _h;
            set
            {
                _h = value;
            }
        }

        /// <summary>
        /// CreateDirectory does nothing for folders that already exist. Each call replaces the data
        /// file with the current state.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(NArchive.Main.temporary + "_C/");
            Directory.CreateDirectory(NArchive.Main.temporary + "_C/objects/");
            Directory.CreateDirectory(NArchive.Main.temporary + "_C/objects/" + InventoryNr);
            BinarySerialization.WriteToBinaryFile<CollectionObject>(FolderPath + "/data", this);
        }

        /// <summary>
        /// Copies the files of path and its sub-folders into the item's pictures; false when one was not copied (unreadable, or a picture of that name is there)
        /// </summary>
        public bool AddPicturesFromDirectory(string path)
        {
            bool all = true;
            Directory.CreateDirectory(FolderPath);
            Directory.CreateDirectory(FolderPath + "/Pictures");
            // Subfolders are flattened into Pictures. Two files with the same name in different
            // subfolders collide, and the second one turns the result false. A missing path throws
            // from GetFiles, outside the try.
            foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                try
                {
                    File.Copy(file, FolderPath + "/Pictures/" + Path.GetFileName(file));
                }
				catch { all = false; }
            }
            return all;
        }

        /// <summary>
        /// Makes the picture at path the item's picture; false when it could not be copied
        /// </summary>
        public bool SetDefaultPicture(string path)
        {
            try
            {
                // Overwrites any previous img.jpg and then regenerates the thumbnail. The copy
                // keeps the source bytes, whatever their format.
                File.Copy(path, FolderPath + "/img.jpg", true);
                CreateThumb();
            }
			catch { return false; }
            return true;
        }

        public void AddPicture(string path)
        {
            Directory.CreateDirectory(FolderPath + "/Pictures");
            try
            {
                // The copy does not overwrite, so an existing picture of the same name stays and
                // the failure is silent.
                File.Copy(path, FolderPath + "/Pictures/" + Path.GetFileName(path));
            }
            catch { }
        }
        public void AddFilesFromDirectory(string path)
        {
            Directory.CreateDirectory(FolderPath + "/Files");
            foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                try
                {
                    // Flattens subfolders like AddPicturesFromDirectory, but name clashes and copy
                    // errors are ignored and nothing reports them.
                    File.Copy(file, FolderPath + "/Files/" + Path.GetFileName(file));
                }
                catch { }
            }
        }
    }


    /// <summary>
    /// Saves and restores whole object graphs with BinaryFormatter, so every type reachable from
    /// the saved object must be marked Serializable.
    /// </summary>
    public static class BinarySerialization
    {
        public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            // With append, a second graph goes after the existing bytes; ReadFromBinaryFile reads
            // only the first graph at the start of the file.
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, objectToWrite);
            }
        }

        public static T ReadFromBinaryFile<T>(string filePath)
        {
            using (Stream stream = File.Open(filePath, FileMode.Open))
            {
                var binaryFormatter = new BinaryFormatter();
                // Throws if the file is missing (FileMode.Open) or holds a graph whose type is not
                // T.
                return (T)binaryFormatter.Deserialize(stream);
            }
        }
    }
}
