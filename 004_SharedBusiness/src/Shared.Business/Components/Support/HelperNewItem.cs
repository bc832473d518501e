/*
 * Help entry shown in the support list; its constructor resolves the title, icon and link from
 * each Vi/En pair of a HelperNewResponse through LanguageManager.GetDefaultStrings.
 */
using System;
using Shared.Business.Languages;
using Shared.Connect.Http;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Support
{
    public class HelperNewItem : BindableBase
    {
        public String Title { get; set; }

        public String Link { get; set; }

        public String Icon { get; set; }

        public HelperNewItem(HelperNewResponse helper)
        {
            Title = LanguageManager.GetDefaultStrings(helper.TitleVi, helper.TitleEn);
            Icon = LanguageManager.GetDefaultStrings(helper.IconVi, helper.IconEn);
            Link = LanguageManager.GetDefaultStrings(helper.LinkVi, helper.LinkEn);
        }
    }
}
