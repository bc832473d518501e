using System.Collections.ObjectModel;

using Shared.Business.Models;

namespace Shared.Business.Components.Search
{
    /// <summary>
    ///  cache lại gợi ý từ khoá
    /// </summary>
    public class AutoCompleteCache
    {
        public ObservableCollection<BaAddress> DataSet { get; set; }

        public long RequestId { get; set; }
    }
}
