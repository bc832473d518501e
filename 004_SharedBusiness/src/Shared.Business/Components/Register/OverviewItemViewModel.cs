/*
 * Wraps one OverviewItem for display, holding an image, text, title and an active flag that the
 * overview page toggles to mark the item on screen. Each setter goes through SetProperty with its
 * own property name.
 */
using Shared.Core.MVVM;
using Shared.Connect.Http;

namespace Shared.Business.Components.Register
{
    public class OverviewItemViewModel : ViewViewModel<OverviewItem>
    {
        private string _displayImage;

        public string DisplayImage
        {
            get => _displayImage;
            set => SetProperty(ref _displayImage, value, nameof(DisplayImage));
        }

        private string _displayText;
        public string DisplayText
        {
            get => _displayText;
            set => SetProperty(ref _displayText, value, nameof(DisplayText));
        }
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value, nameof(Title));
        }
        private bool _isActive;
        public bool IsActive 
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value, nameof(IsActive));
        }
        /// <summary>
        /// Leaves Model unset; used when an item is built wholly through an object initializer.
        /// </summary>
        public OverviewItemViewModel() : base(null, 500)
        {
            
        }


        public OverviewItemViewModel(OverviewItem item) : base(null, 500)
        {
            Model = item;
            // Only image, text and title are copied, once, so later changes to the model are not
            // reflected; IsActive keeps its default of false until the page activates the item.
            DisplayImage = item.ImageUrl;
            DisplayText = item.DisplayText;
            Title = item.Title;
        }
    }
}
