/*
 * Exposes a public SetParam entry point that hands the given parameter straight to UpdateParam.
 */
namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public partial class BookingUtilitiesModalViewModel
    {
        public void SetParam(BookingUtilitiesParam param)
        {
            UpdateParam(param);
        }
    }
}
