/*
 * Web view page parameters carrying one extra command for the caller.
 */
using Shared.Business.Form;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.WeldeMex.Notify
{
    public class NotifyDetailPageParams : WebViewPageParams
    {
        /// <summary>
        /// Null until whoever builds these parameters assigns it.
        /// </summary>
        public DelegateCommand ToBookCarCommand { get; set; }
    }
}
