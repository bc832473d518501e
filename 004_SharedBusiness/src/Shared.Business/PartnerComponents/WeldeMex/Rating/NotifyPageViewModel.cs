/*
 * Holds the bindable title, content and icon text for the notification popup. Each setter goes
 * through SetProperty so bound views can update, and UpdateParam copies all three values from a
 * parameter object in one call.
 */
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.WeldeMex.Rating
{
    public class NotifyPageViewModel : BindableBase
    {
        string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        string _content;
        public string Content
        {
            get { return _content; }
            set { SetProperty(ref _content, value); }
        }

        /// <summary>
        /// This default icon stays only until UpdateParam runs.
        /// </summary>
        string _icon = "\uF058";
        public string Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        /// <summary>
        /// All three values are copied as given, so a null Icon in the param replaces the default
        /// glyph.
        /// </summary>
        public void UpdateParam(NotifyPageParam param)
        {
            Title = param.Title;
            Content = param.Content;
            Icon = param.Icon;
        }
    }

    public class NotifyPageParam
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Icon { get; set; }
    }
}
