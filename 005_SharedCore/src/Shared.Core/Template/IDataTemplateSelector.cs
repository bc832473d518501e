namespace Shared.Core.Template
{
    /// <summary>An item that a combo box shows with its "selected" template when IsSelected.</summary>
    public interface IDataTemplateSelector
    {
        bool IsSelected { get; set; }
    }
}
