namespace Shared.Core.Resources
{
    /// <summary>
    /// The keys of the app values a theme puts in ResValue; each key is its own name. The keys shared with ResValue
    /// (Primary, LogFolder, DefaultAddress...) are ResValue's own (ResValueKeys.cs); only the about page's are added here.
    /// </summary>
    public class AppValueKeys : ResValue
    {
        public const string AboutSubFooter = nameof(AboutSubFooter);
        public const string AboutSubHeader = nameof(AboutSubHeader);
        public const string AboutTextView = nameof(AboutTextView);
        public const string AboutThanks = nameof(AboutThanks);
    }
}
