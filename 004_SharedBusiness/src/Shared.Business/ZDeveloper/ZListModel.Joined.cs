/*
 * Adds a selection flag whose setter goes through ZListModel's SetProperty.
 */
namespace Shared.Business.ZDeveloper
{
    public partial class ZListModel<T>
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
