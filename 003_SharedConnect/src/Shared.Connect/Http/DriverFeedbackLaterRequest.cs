/*
 * Carries a deferred booking rating, tagged PropertyIndex 0 through 9. It holds phone, password,
 * booking code, company, a byte rating, notes, booking time, feedback type, rating note id and a
 * list of attached files. It has no driver code field, unlike BookingFeedbackRequest, so every
 * field after the booking code sits one index lower than its counterpart there.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingFeedbackRequestLater
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string BookCode { get; set; }

        [PropertyIndex(Index = 3)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 4)]
        public byte RateNumber { get; set; }

        [PropertyIndex(Index = 5)]
        public string Notes { get; set; }

        [PropertyIndex(Index = 6)]
        public int BookingTime { get; set; }

        [PropertyIndex(Index = 7)]
        public int FeedbackTypeId { get; set; }
        
        [PropertyIndex(Index = 8)] public int RatingNoteId { get; set; }

        [PropertyIndex(Index = 9)]
        public List<FileUpload> Files { get; set; }
    }
}
