/*
 * Bundles an address search's settings: its search type, a predicate deciding whether a search
 * should run, and a callback receiving the found addresses plus a flag.
 */
using System;
using System.Collections.ObjectModel;

using Shared.Business.Models;
using Shared.Business.Config;

namespace Shared.Business.Components.Search
{
    public class AutoCompleteParam
    {
        public Action<ObservableCollection<BaAddress>, bool> OnTextChangeFinished { get; set; }

        public AutoSearchType Config { get; set; }

        public Func<bool> ShouldSearchAddress { get; set; }
    }
}
