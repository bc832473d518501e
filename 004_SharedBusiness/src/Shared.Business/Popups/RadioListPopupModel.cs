/*
 * Data for the radio list popup. RadioListItem is one option, whose Key decides which option gets
 * checked and whose Checked flag notifies bindings. RadioListParams carries the title, options,
 * tap handler and close behaviour.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Shared.Core.MVVM;

namespace Shared.Business.Popups
{
    public class RadioListItem<T> : BindableBase
    {
        private bool _checked;

        public T Model { get; set; }
        
        public int Key { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public bool Checked
        {
            get => _checked;
            set => SetProperty(ref _checked, value);
        }
    }

    public class RadioListItem : RadioListItem<int>
    {

    }

    public class RadioListParams<T>
    {
        public string Title { get; set; }

        public ObservableCollection<RadioListItem<T>> DataSource { get; set; }

        public Action<RadioListItem<T>> ItemClick { get; set; }

        /// <summary>
        /// Defaults to true, so tapping the background closes the popup unless the caller turns it
        /// off.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;
    }

    public class RadioListParams : RadioListParams<int>
    {

    }
}
