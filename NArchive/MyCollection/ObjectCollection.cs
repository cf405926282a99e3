/*
 * Keeps a list of objects in memory together with totals derived from it. The constructor stores
 * the given list itself and computes the totals. Each change method first updates the disk or the
 * list and then calls Evaluate again, so the totals and collection names follow the current list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MyCollection
{
    public class ObjectCollection
    {
        public ObjectCollection(List<CollectionObject> objects)
        {
            this.Objects = objects;

            Evaluate();
        }

        private void Evaluate()
        {
            // Sums the euro amounts over all objects; an empty list gives zero for each total.
            this.TotalPayed = this.Objects.Select(x => x.Acquisition.PayedEUR).Sum();
            this.LowerTotalEstimate = this.Objects.Select(x => x.Value.LowerEstimateEUR).Sum();
            this.HigherTotalEstimate = this.Objects.Select(x => x.Value.HigherEstimateEUR).Sum();

            // Unlike Main.GetCollections, null collection names are kept here as one entry.
            this.Collections = this.Objects.Select(x => x.Collection).Distinct().ToList();
        }

        public List<CollectionObject> Objects { get; private set; }
        
        public double TotalPayed { get; private set; }
        public double LowerTotalEstimate { get; private set; }
        public double HigherTotalEstimate { get; private set; }
        public List<string> Collections { get; private set; }
        public double TotalWeight { get; private set; }

        

        public void ChangeObject(string inv)
        {
            // Replaces the first object with this number by a fresh load; if none matches,
            // FindIndex returns -1 and the indexer throws.
            Objects[Objects.FindIndex(x => x.InventoryNr == inv)] = CollectionObject.FromInv(inv);
            Evaluate();
        }
        public void AddObject(string inv)
        {
            var o = new CollectionObject(inv);
            o.Save();
            Objects.Add(o);
            Evaluate();
        }
        public void DeleteObject(string inv)
        {
            // Removes the object's folder with all its contents, then drops every list entry with
            // that number.
            if (CollectionObject.Exists(inv)) System.IO.Directory.Delete(NArchive.Main.temporary + "_C/objects/" + inv, true);
            Objects.RemoveAll(x => x.InventoryNr == inv);
            Evaluate();
        }
    }
}
