/*
 * Defines list items that carry a title, a description, a searchable text and a tap callback, plus
 * a page parameter that bundles a title, a list of those items and an item tap handler. The
 * non-generic classes fix T to object.
 */
using System;
using Newtonsoft.Json;
using Shared.Core.Interface;
using Shared.Core.MVVM;

namespace Shared.Business.ZDeveloper
{
    public class ZListModel : ZListModel<object>
    {
        public ZListModel()
        {
        }
    }

    public partial class ZListModel<T> : ViewViewModel<T>, ITextSearched
    {
        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Concatenating a null treats it as empty, so Title "Logs" with a null Description gives
        /// "Logs - ".
        /// </summary>
        public string TextSearched => Title + " - " + Description;

        /// <summary>
        /// Newtonsoft.Json skips this delegate when it serializes or deserializes the model.
        /// </summary>
        [JsonIgnore]
        public Action<ZListModel<T>> Tapped { get; set; }

        public bool IsAutoBack { get; set; } = true;

        public ZListModel() : base(null, 500L)
        {
        }
    }


    public class ZListPageParam<T>
    {
        public string Title { get; set; }

        public System.Collections.Generic.List<ZListModel<T>> DataSource { get; set; }

        public Action<ZListModel<T>> TappedItem { get; set; }
    }



    public class ZListPageParam : ZListPageParam<object>
    {
        public ZListPageParam()
        {
        }
    }

}
