/*
 * Wraps a promotion applied to snapshot items, keeping its discount, points and expiry in the base
 * type plus the match identifiers it covered. One constructor turns a single WorkPromotion into a
 * one-entry list; the other takes an already gathered set.
 */
using Selfscan.Promotions;
using System;
using System.Collections.Generic;
using Selfscan.Tickets.Snapshots;

namespace Selfscan.Tickets.View
{

    /// <summary>
    /// Represents a promotion applied to the shopping ticket snapshot record items.
    /// </summary>
    public sealed class SnapshotPromotion : PromotionBase
    {

        #region Constructors

        internal SnapshotPromotion(WorkPromotion promotion) : base(promotion.Promotion, promotion.Discount, promotion.Points, promotion.Expires)
        {
            // A WorkPromotion carries one match, so Count starts at 1 here.
            MatchIds = new List<string>() { promotion.Match.MatchId }.AsReadOnly();
        }

        internal SnapshotPromotion(IPromotion promotion, decimal discount, int points, IEnumerable<string> matchIds, DateTime expires) : base(promotion, discount, points, expires)
        {
            // The ids are copied into a read-only list; an empty sequence gives Count 0.
            MatchIds = new List<string>(matchIds).AsReadOnly();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Equals the number of match ids, so three ids give 3.
        /// </summary>
        public int Count
        {
            get
            {
                return MatchIds.Count;
            }
        }

        /// <summary>
        /// Get the promotion match identifiers.
        /// </summary>
        public IList<string> MatchIds { get; private set; }

        #endregion

    }

}
