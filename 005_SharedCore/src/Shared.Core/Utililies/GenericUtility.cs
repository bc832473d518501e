using Shared.Core.Template;

namespace Shared.Core.Utililies
{
    /// <summary>The cells of a combo box's items: the default one and the selected one.</summary>
    public static class GenericUtility
    {
        public static object LoadDefaultTemplate() => new ComboboxDefaultDataTemplate();

        public static object LoadSpecificTemplate() => new ComboboxSpecificDataTemplate();
    }
}
