namespace Shared.Business
{
    public class Strings : Resources.Strings
    {
    }

    public class Colors : Resources.Colors
    {
    }

    public class Images : Resources.Images
    {
    }
}
