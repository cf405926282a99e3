/*
 * Reads every stored object from disk and offers sorting, filtering and totals over them.
 * GetAllObjects builds one object per subfolder of the objects directory under
 * NArchive.Main.temporary. The filter, collection-list and total methods each call it, so every
 * call reads the disk again and returns freshly loaded objects. Sort works on any list these
 * methods return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace MyCollection
{
    public class Main
    {
        /// <summary>
        /// Returns a new ordered list for each known mode, but for any other mode the same list
        /// instance comes back unsorted. In the two-key modes the second OrderBy sets the main key,
        /// and because LINQ ordering is stable, ties keep the order of the first key. For example,
        /// in EstimateDown two objects with equal higher estimates stay ordered by payed amount,
        /// highest first.
        /// </summary>
        public static List<CollectionObject> Sort(List<CollectionObject> objects, SortModes mode)
        {
            if (mode == SortModes.AcquisitionDate) return objects.OrderByDescending(x => x.Acquisition.Date).ToList();
            if (mode == SortModes.AcquisitionDateUp) return objects.OrderBy(x => x.Acquisition.Date).ToList();
            // Objects without references count as zero and sort first.
            if (mode == SortModes.ArchiveReferences) return objects.OrderBy(x => x.ArchiveReferences == null ? 0 : x.ArchiveReferences.Count).ToList();
            if (mode == SortModes.EstimateDown) return objects.OrderByDescending(x => x.Acquisition.PayedEUR).OrderByDescending(x => x.Value.HigherEstimateEUR).ToList();
            if (mode == SortModes.EstimateUp) return objects.OrderBy(x => x.Acquisition.PayedEUR).OrderBy(x => x.Value.HigherEstimateEUR).ToList();
            if (mode == SortModes.Inventory) return objects.OrderBy(x => x.InventoryNr).ToList();
            if (mode == SortModes.PriceDown) return objects.OrderByDescending(x => x.Acquisition.PriceBaseEUR).OrderByDescending(x => x.Acquisition.PayedEUR).ToList();
            if (mode == SortModes.PriceUp) return objects.OrderBy(x => x.Acquisition.PriceBaseEUR).OrderBy(x => x.Acquisition.PayedEUR).ToList();
            if (mode == SortModes.RarityDown) return objects.OrderByDescending(x => x.MetaData.RarityIndex).ToList();
            if (mode == SortModes.RarityUp) return objects.OrderBy(x => x.MetaData.RarityIndex).ToList();

            return objects;
        }
        public static List<CollectionObject> GetObjectsByCollection(string collection)
        {
            return GetAllObjects().Where(x => x.Collection == collection).ToList();
        }
        public static List<CollectionObject> GetObjectsByReferenceSection(string section)
        {
            return GetAllObjects().Where(x => x.ArchiveReferences != null && x.ArchiveReferences.Select(y => y.Section).Contains(section)).ToList();
        }
        public static List<CollectionObject> GetAllObjects()
        {
            List<CollectionObject> cObjects = new List<CollectionObject>();

            // A missing objects folder yields an empty list instead of an error.
            if (!System.IO.Directory.Exists(NArchive.Main.temporary + "_C/objects/")) return cObjects;

            foreach (System.IO.DirectoryInfo folder in new System.IO.DirectoryInfo(NArchive.Main.temporary + "_C/objects/").GetDirectories())
            {
                cObjects.Add(CollectionObject.FromDirectory(folder.FullName));
            }

            return cObjects;
        }
        public static string[] GetCollections()
        {
            return GetAllObjects().Where(x => x.Collection != null).Select(x => x.Collection).Distinct().ToArray();
        }
        public static double GetTotalPayedEUR(string collection)
        {
            return GetObjectsByCollection(collection).Select(x => x.Acquisition.PayedEUR).Sum();
        }
    }
}
