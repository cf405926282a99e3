/*
 * Decides whether one archive record passes a user's list filter. The constructor stores the
 * settings and calls ToLower on them once, unless upper and lower case are to be told apart. IsOK
 * lowers the record's text fields under the same flag. It then runs its checks in a fixed order
 * and returns false at the first one that fails, true only if none does. The text checks come
 * first, then the sale date through DateBetween, the inclusive price ranges, the sold, color and
 * picture flags, the references and finally the source lookup.
 */
using System;
using System.Linq;

namespace NArchiveTools
{
    public partial class Archivator
    {
        /// <summary>
        /// Represents a filter for the search results
        /// </summary>
        public partial class Filter
        {
            /// <summary>
            /// The settings used for the lifetime of this filter. IsOK reads every switch, term
            /// list and bound from here, not from the constructor argument.
            /// </summary>
            private ListFilterForm.FilterSettings adaptedFilter;
            public Filter(ListFilterForm.FilterSettings filter) 
            {
                adaptedFilter = filter;
                // ToLower is applied to the settings under the same flag that IsOK later tests
                // before lowering the record's fields, so both sides of each text comparison are
                // treated alike.
                if (!filter.DistinguishUpperLower)
                {
                    adaptedFilter.ToLower();
                }
            }
            /// <summary>
            /// Both bounds are inclusive. The year is compared first, the month only when the year
            /// equals a bound's year, and the day only when year and month both equal it. Example
            /// with bounds 15.3.2020 to 10.2.2021: 10.3.2020 fails on the day test, while 31.1.2021
            /// passes because month 1 is below the end month 2 and the day test does not apply.
            /// </summary>
            public bool DateBetween(ListFilterForm.SimpleDate date, ListFilterForm.SimpleDate startDate, ListFilterForm.SimpleDate endDate) 
            {
                if ((date.Year < startDate.Year) || (date.Year > endDate.Year))
                    return false;
                else if (date.Month < startDate.Month && date.Year == startDate.Year || date.Month > endDate.Month && date.Year == endDate.Year)
                    return false;
                else if (date.Day < startDate.Day && date.Month == startDate.Month && date.Year == startDate.Year || date.Day > endDate.Day && date.Month == endDate.Month && date.Year == endDate.Year)
                    return false;
                else return true;
            }
            /// <summary>
            /// Checks whether the meterials fulfiull the filter's requirements
            /// </summary>
            /// <param name="source">The material's source</param>
            /// <param name="seller">The senber</param>
            /// <param name="auction">The Auction</param>
            /// <param name="lot">The lot number</param>
            /// <param name="day"></param>
            /// <param name="month"></param>
            /// <param name="year">The items's day of sale</param>
            /// <param name="estimate">The estimated price</param>
            /// <param name="startprice">The starting price</param>
            /// <param name="result">The final result</param>
            /// <param name="currency">The used currency</param>
            /// <param name="description">The item's description</param>
            /// <param name="comment">Any comment</param>
            /// <param name="unsold">Whether the item remained unsold</param>
            /// <returns></returns>

            public bool IsOK( bool pictureAvailable, bool colorMarked, string source, string seller, string auction, string lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string description, string comment, string[] reference, bool unsold)
            {
                // When case is ignored, all six strings lowered here must be non-null, since
                // ToLower on null throws. Source is left as given and goes unchanged to the source
                // lookup at the end.
                if (!(adaptedFilter.DistinguishUpperLower))
                {
                    seller = seller.ToLower();
                    auction = auction.ToLower();
                    lot = lot.ToLower();
                    currency = currency.ToLower();
                    description = description.ToLower();
                    comment = comment.ToLower();
                }

                // Exclude rule: null and empty terms are dropped, and the record fails if any
                // remaining term occurs as a substring. For example, the term "copy" rejects a
                // description containing "copy of". An empty term list excludes nothing.
                if (adaptedFilter.DescriptionExcludeEnabled && adaptedFilter.DescriptionExclude.Where(x => x != null && x != "").Any(x => description.Contains(x)))
                    return false;

                // Require rule: every non-empty term must occur somewhere in the field. All on an
                // empty list yields true, so a list with no real terms sets no restriction.
                if (adaptedFilter.DescriptionReqirementEnabled && !adaptedFilter.DescriptionReqirement.All(x => x == "" || x == null || description.Contains(x)))
                    return false;

                // The same exclude-then-require pair repeats for seller, auction, lot, comment and
                // currency. Each half is skipped while its own Enabled switch is off.
                if (adaptedFilter.SellerExcludeEnabled && adaptedFilter.SellerExclude.Where(x => x != null && x != "").Any(x => seller.Contains(x)))
                    return false;

                if (adaptedFilter.SellerReqirementEnabled && !adaptedFilter.SellerReqirement.All(x => x == "" || x == null || seller.Contains(x)))
                    return false;

                if (adaptedFilter.AuctionExcludeEnabled && adaptedFilter.AuctionExclude.Where(x => x != null && x != "").Any(x => auction.Contains(x)))
                    return false;

                if (adaptedFilter.AuctionReqirementEnabled && !adaptedFilter.AuctionReqirement.All(x => x == "" || x == null || auction.Contains(x)))
                    return false;

                if (adaptedFilter.LotExcludeEnabled && adaptedFilter.LotExclude.Where(x => x != null && x != "").Any(x => lot.Contains(x)))
                    return false;

                if (adaptedFilter.LotReqirementEnabled && !adaptedFilter.LotReqirement.All(x => x == "" || x == null || lot.Contains(x)))
                    return false;

                if (adaptedFilter.CommentExcludeEnabled && adaptedFilter.CommentExclude.Where(x => x != null && x != "").Any(x => comment.Contains(x)))
                    return false;

                if (adaptedFilter.CommentReqirementEnabled && !adaptedFilter.CommentReqirement.All(x => x == "" || x == null || comment.Contains(x)))
                    return false;

                if (adaptedFilter.CurrencyExcludeEnabled && adaptedFilter.CurrencyExclude.Where(x => x != null && x != "").Any(x => currency.Contains(x)))
                    return false;

                if (adaptedFilter.CurrencyReqirementEnabled && !adaptedFilter.CurrencyReqirement.All(x => x == "" || x == null || currency.Contains(x)))
                    return false;

                // The three separate parts are packed into one SimpleDate so that DateBetween can
                // compare them against the filter's StartDate and EndDate.
                ListFilterForm.SimpleDate date = new ListFilterForm.SimpleDate();
                date.Year = year;
                date.Month = month;
                date.Day = day;

                if (adaptedFilter.DateEnabled && !this.DateBetween(date, adaptedFilter.StartDate, adaptedFilter.EndDate))
                    return false;

                // Price ranges are inclusive at both ends: with a minimum of 100 and a maximum of
                // 500, an estimate of 500 passes and 500.01 fails. The start price and result
                // follow below in the same way.
                if (adaptedFilter.EstimateEnabled && !(adaptedFilter.EstimateMin <= estimate && estimate <= adaptedFilter.EstimateMax))
                    return false;

                if (adaptedFilter.StartpriceEnabled && !(adaptedFilter.StartpriceMin <= startprice && startprice <= adaptedFilter.StartpriceMax))
                    return false;

                if (adaptedFilter.ResultEnabled && !(adaptedFilter.ResultMin <= result && result <= adaptedFilter.ResultMax))
                    return false;

                // The sold, color and picture switches come in pairs. Each switch rejects the
                // records on the other side of its flag.
                if (adaptedFilter.OnlySold && unsold)
                    return false;

                if (adaptedFilter.OnlyUnsold && !unsold)
                    return false;

                if (adaptedFilter.OnlyWihoutColor && colorMarked)
                    return false;

                if (adaptedFilter.OnlyWithColor && !colorMarked)
                    return false;

                if (adaptedFilter.OnlyWithoutPictures && pictureAvailable)
                    return false;

                if (adaptedFilter.OnlyWithPictures && !pictureAvailable)
                    return false;

                // Entries that are null or only whitespace do not count. A reference array such as
                // {"", "  ", null} therefore counts as having no references, while the array
                // itself must be non-null when this switch is on.
                if (adaptedFilter.OnlyWithReferences && reference.Where(x => x != null && x.Trim() != "").ToArray().Length == 0)
                    return false;

                // The validity decision is left to AreCCFiles, which gets the filter's
                // RelatedReferenceSource together with the record's references.
                if (adaptedFilter.OnlyWithValidReferences && !NArchive.Main.AreCCFiles(adaptedFilter.RelatedReferenceSource, reference))
                    return false;

                // SourceUsed is called only when one of the two source switches is on, so records
                // skip the lookup otherwise.
                if (adaptedFilter.OnlyWithUnusedSource || adaptedFilter.OnlyWithUsedSource)
                {
                    bool used = Data.QuickInfo.SourceUsed(source, adaptedFilter.RelatedSource);
                    if (adaptedFilter.OnlyWithUnusedSource && used)
                        return false;
                    if (adaptedFilter.OnlyWithUsedSource && !used)
                        return false;
                }

                // Reached only when every enabled check has passed.
                return true;
            }
        }
    }
}
