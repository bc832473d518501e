using Shared.Core.Extender;

namespace Shared.Core.Resources
{
    public partial class Strings
    {
        /// <summary>Fills a string resource's placeholders ({0}, {1}...).</summary>
        public static string Formats(string format, params object[] args) => format.Formats(args);

        /// <summary>The swipe action that removes a recent address (the G7 search page).</summary>
        public static new string Remove => MultiLingualStrings.ResourceManager.GetString(nameof(Remove), MultiLingualStrings.Culture);
    }
}
