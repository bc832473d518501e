/*
 * Keeps one booking made for another person, with their name and phone, the booking user's phone,
 * payment details, a timestamp and a pin flag, and sorts by timestamp.
 */
using System;
using Shared.Core.Utilities;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class BookOtherHistory : RealmEntity, IComparable<BookOtherHistory>
    {
        public string UserPhone { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// Moni, voucher, card, feedco
        /// </summary>
        public string PaymentMethod { get; set; }

        public bool IsPayWithCard { get; set; }

        public long Datetime { get; set; }

        public bool IsPin { get; set; }
        
        /// <summary>
        /// Ordering depends only on Utils.Decrease applied to the two Datetime values. A null
        /// argument throws when history.Datetime is read.
        /// </summary>
        public int CompareTo(BookOtherHistory history)
        {
            return Utils.Decrease(Datetime, history.Datetime);
        }
    }
}
