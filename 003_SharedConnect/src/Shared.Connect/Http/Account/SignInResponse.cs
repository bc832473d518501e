/*
 * Reply to CustLogin. Its fields at indexes 0 to 3 match RegisterResponse. Then come an activation
 * code, favorite and blocked company id lists, a second code string, and email, name, address and
 * Uuid fields up to index 11.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class SignInResponse
    {
        [PropertyIndex(Index = 0)] public byte Code { get; set; }
        [PropertyIndex(Index = 1)] public string Message { get; set; }
        [PropertyIndex(Index = 2)] public long Time { get; set; }
        [PropertyIndex(Index = 3)] public string Reference { get; set; }
        [PropertyIndex(Index = 4)] public string CodeActive { get; set; }
        [PropertyIndex(Index = 5)] public List<int> FavoriteCompanies { get; set; }
        [PropertyIndex(Index = 6)] public List<int> BlockCompanies { get; set; }
        /// <summary>
        /// ActiveCode at index 7 is a separate field from CodeActive at index 5. Only the index and
        /// name tell the two apart, so edit them with care.
        /// </summary>
        [PropertyIndex(Index = 7)] public string ActiveCode { get; set; }

        [PropertyIndex(Index = 8)] public string Email { get; set; }

        [PropertyIndex(Index = 9)] public string Name { get; set; }

        [PropertyIndex(Index = 10)] public string Address { get; set; }

        [PropertyIndex(Index = 11)] public string Uuid { get; set; }
    }
}
