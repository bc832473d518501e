/*
 * Holds the display state for a page showing one company's information. UpdateData copies the
 * company's icon and display name into bindable properties and builds Source from a configured
 * template. Every setter goes through SetProperty so that bound views see the change, and
 * OnBackCommand navigates back.
 */
using System;
using Shared.Core.MVVM;
using Shared.Business.Resources;
using Shared.Business.Storage;

namespace Shared.Business.Components.General
{
    public class CompanyInfoWebViewModel: ViewModel 
    {
        private string _title; 
        private string _imageBanner;
        private Storage.Bo.Company _param;
        private string _source;
        public DelegateCommand OnBackCommand { get; set; }

        public CompanyInfoWebViewModel()
        {
            OnBackCommand = new DelegateCommand(PageMap.Back, 500);
        }

        public string CompanyName
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string ImageBanner
        {
            get => _imageBanner;
            set => SetProperty(ref _imageBanner, value);
        }

        public string Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        /// <summary>
        /// The company must not be null, because its members are read directly.
        /// </summary>
        public void UpdateData(Storage.Bo.Company company)
        {
            _param = company;
            ImageBanner = company.GetIconSource();
            CompanyName = company.GetDisplayName();
            // Argument 0 of the template receives the session's admin value and argument 1
            // receives the company key, in that order.
            Source = String.Format(ConfigSystem.CompanyInfo, SessionStore.Net.Admin, company.CompanyKey);
        }
    }
}
