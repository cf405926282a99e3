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
            this.TotalPayed = this.Objects.Select(x => x.Acquisition.PayedEUR).Sum();
            this.LowerTotalEstimate = this.Objects.Select(x => x.Value.LowerEstimateEUR).Sum();
            this.HigherTotalEstimate = this.Objects.Select(x => x.Value.HigherEstimateEUR).Sum();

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

        }
        public void AddObject(string inv)
        {

        }
        public void DeleteObject(string inv)
        {

        }
    }
}
