namespace Shared.Business.Resources
{
    /// <summary>The Font Awesome 5 icon codes that the G7 search page's templates name: the same code points as FontAwesomeKey.</summary>
    public class FontAwesome5Solid : Core.Resources.FontAwesomeKey
    {
    }
}
