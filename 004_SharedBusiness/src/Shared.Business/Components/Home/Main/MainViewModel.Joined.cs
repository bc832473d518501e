namespace Shared.Business.Components.Home.Main
{
    public partial class MainViewModel
    {
        /// <summary>Height of the fragment's view, kept from its last size change.</summary>
        public double HeightView { get; private set; }

        public override void OnSizeChanged(double width, double height)
        {
            HeightView = height;
            base.OnSizeChanged(width, height);
        }
    }
}
