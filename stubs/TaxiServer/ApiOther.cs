// Stand-in for the taxi back end: history, rating, promotions, news, addresses, support and wallet methods.
namespace TaxiServer
{
    public partial class Server
    {
        private void RegisterOther()
        {
        }
    }
}
