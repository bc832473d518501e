/*
 * Carries a booking rating, tagged PropertyIndex 0 through 10. It holds phone, password, booking
 * code, a driver code string, company, a byte rating, notes, booking time, feedback type, rating
 * note id and a list of FileUpload attachments. It matches BookingFeedbackRequestLater except for
 * StrDriverCode at index 3, which moves every later field up by one. It also spells RatingNoteID
 * with a capital D.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingFeedbackRequest
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string BookCode { get; set; }

        [PropertyIndex(Index = 3)]
        public string StrDriverCode { get; set; }

        [PropertyIndex(Index = 4)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 5)]
        public byte RateNumber { get; set; }

        [PropertyIndex(Index = 6)]
        public string Notes { get; set; }

        [PropertyIndex(Index = 7)]
        public int BookingTime { get; set; }

        [PropertyIndex(Index = 8)]
        public int FeedbackTypeId { get; set; }
        
        [PropertyIndex(Index = 9)] public int RatingNoteID { get; set; }

        [PropertyIndex(Index = 10)]
        public List<FileUpload> Files { get; set; }
    }
}
