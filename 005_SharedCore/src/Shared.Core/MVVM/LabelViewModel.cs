using System;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    public class LabelViewModel<TText, TModel> : ViewViewModel<TModel>
    {
        private TText _text;

        public LabelViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public TText Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
    }

    /// <summary>A label whose text is of the given type (a number, a user...).</summary>
    public class LabelViewModel<TText> : LabelViewModel<TText, object>
    {
        public LabelViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public LabelViewModel(TText text) : base(null, 500)
        {
            Text = text;
        }
    }

    public class LabelViewModel : LabelViewModel<string>
    {
        public LabelViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        /// <summary>A label showing the value's text (null still picks the action constructor).</summary>
        public LabelViewModel(object text) : base(null, 500)
        {
            Text = text?.ToString();
        }
    }

    /// <summary>A label shown only while it has a text.</summary>
    public class LabelVisibleViewModel : LabelViewModel
    {
        public LabelVisibleViewModel(string text = null, Action action = null, long delay = 500) : base(action, delay)
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Text))
                {
                    IsVisible = !string.IsNullOrWhiteSpace(Text);
                }
            };
            Text = text;
            IsVisible = !string.IsNullOrWhiteSpace(text);
        }
    }

    /// <summary>Two labels (a title and a text) over one model.</summary>
    public class LabelLabelViewModel<TTitle, TText, TModel> : LabelViewModel<TText, TModel>
    {
        private TTitle _title;
        private Color _titleColor = Color.Default;

        public LabelLabelViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public TTitle Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public Color TitleColor
        {
            get => _titleColor;
            set => SetProperty(ref _titleColor, value);
        }
    }

    /// <summary>A title and a text of the given types (a price, a distance...).</summary>
    public class LabelLabelViewModel<TTitle, TText> : LabelLabelViewModel<TTitle, TText, object>
    {
        public LabelLabelViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }
    }

    public class LabelLabelViewModel : LabelLabelViewModel<string, string>
    {
        public LabelLabelViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }
    }
}
