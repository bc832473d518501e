/*
 * A generic HttpAction subclass for class types with parameterless constructors that returns an
 * empty method name.
 */
namespace Shared.Connect.Http.Core
{
    public class HttpUrlAction<TRequest, TResult> :
        HttpAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {
        public override string GetMethodName()
        {
            return string.Empty;
        }
    }
}
