namespace Shared.Business.Storage.Constant
{
    public enum BookedStepError
    {
        None,
        NoCar,      //Không tìm được xe
    }
}
