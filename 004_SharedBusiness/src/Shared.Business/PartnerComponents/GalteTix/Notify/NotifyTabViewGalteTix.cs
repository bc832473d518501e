/*
 * Shows a GalteTix notification list: each ArticleResV2 is wrapped in a view model that picks
 * Vietnamese or English text and tracks read and expanded state, while the tab's list view model
 * hands loading and taps to a LeftTabProcess. The grid creates its own view model, binds a
 * ListView to DataSet and routes each tapped item into ItemTappedCommand.
 */
using System.Threading.Tasks;
using Shared.Business.Languages;
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    public class ArticleViewModel : ViewViewModel<ArticleResV2>
    {
        private bool _isRead;
        private bool _isExpanded;

        public ArticleViewModel(ArticleResV2 model) : base(null, 500)
        {
            Model = model;
            // A null model starts as unread; later changes go through IsRead so the model stays in
            // step.
            _isRead = model?.IsMessageRead ?? false;
        }

        public int NewsId => Model?.NewsId ?? 0;

        /// <summary>
        /// Each text pair passes the Vietnamese value first and the English one second; a null
        /// model passes two nulls.
        /// </summary>
        public string Title => LanguageManager.GetDefaultStrings(Model?.TitleVi, Model?.TitleEn);

        public string Content => LanguageManager.GetDefaultStrings(Model?.ContentVi, Model?.ContentEn);

        public string ExternalLink => LanguageManager.GetDefaultStrings(Model?.ExternalLink, Model?.ExternalLinkEN);

        public string DateDisplayStr => Model == null ? string.Empty : Utils.ConvertLongToDay(Model.CreatedTime);

        public bool IsRead
        {
            get => _isRead;
            set
            {
                // SetProperty returns true only on a real change, so the model's IsMessageRead is
                // written only then, and never when Model is null.
                if (SetProperty(ref _isRead, value) && Model != null)
                    Model.IsMessageRead = value;
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }
    }

    public class NotifyTabViewGalteTixViewModel : WaitListViewViewModel<ArticleViewModelGaltetix>
    {
        public NotifyTabViewGalteTixViewModel()
        {
            TabProcess = new LeftTabProcess(this);
        }

        public LeftTabProcess TabProcess { get; }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Loading starts once the view is created, after the base setup has run.
            TabProcess.RefreshRequest();
        }

        public override void ItemTappedExecute(ArticleViewModelGaltetix item)
        {
            TabProcess.ItemTappedExecute(item);
        }

        /// <summary>
        /// Pull-to-refresh and the first load both go through the same TabProcess, which fetches
        /// the notifies.
        /// </summary>
        protected override Task RefreshRequest() => TabProcess.GetListNotifies();
    }

    public class NotifyTabViewGalteTix : Grid
    {
        public NotifyTabViewGalteTix(bool isVisibleHeader)
        {
            BindingContext = new NotifyTabViewGalteTixViewModel();
            var list = new ListView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var title = new Label();
                    // The label binds through each row's ArticleViewModel property to its Title.
                    title.SetBinding(Label.TextProperty, "ArticleViewModel.Title");
                    return new ViewCell { View = title };
                })
            };
            list.SetBinding(ListView.ItemsSourceProperty, nameof(NotifyTabViewGalteTixViewModel.DataSet));
            list.ItemTapped += (sender, args) => ViewModel.ItemTappedCommand?.Execute(args.Item);
            Children.Add(list);
        }

        public NotifyTabViewGalteTixViewModel ViewModel => (NotifyTabViewGalteTixViewModel)BindingContext;
    }
}
