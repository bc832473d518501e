/*
 * Binds ArticleRequest to ArticleResponse through HttpAction under the method name CustomerNews.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CustomerNewsController : HttpAction<ArticleRequest, ArticleResponse>
    {
        public override string GetMethodName()
        {
            return "CustomerNews";
        }
    }
}
