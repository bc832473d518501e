namespace Shared.Business.Components.Home.Main
{
    public partial class MainViewModel
    {
        public double HeightView { get; private set; }

        public override void OnSizeChanged(double width, double height)
        {
            HeightView = height;
        }
    }
}
