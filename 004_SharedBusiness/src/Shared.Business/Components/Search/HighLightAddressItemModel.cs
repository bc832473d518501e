/*
 * Wraps one highlighted address for a search list and gives its name and address, lowercased, as
 * the text that searches match against.
 */
using System;
using Shared.Business.Models;
using Shared.Connect.Controller;
using Shared.Core.Interface;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Search
{
    public class HighLightAddressItemModel : ViewViewModel<HighLightAddressItem>, ITextSearched
    {
        public HighLightAddressItemModel() : base(null, 500L)
        {
        }

        public string TextSearched
        {
            get
            {
                // Throws if Model, Name or Address is null, and a space separates the two
                // lowercased parts.
                return $"{Model.Name.ToLower()} {Model.Address.ToLower()}";
            }
        }
    }
}
