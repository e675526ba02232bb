using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading;
using System.Threading.Tasks;

namespace braberio
{
    /// <summary>
    /// While the action runs, HttpContext.RequestAborted is cancelled when the client goes away or
    /// when the given number of milliseconds has passed.
    /// </summary>
    public class RequestTimeOutFilter : IAsyncActionFilter
    {
        private readonly int _milliseconds;

        public RequestTimeOutFilter(int milliseconds)
        {
            _milliseconds = milliseconds;
        }

        public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            var httpContext = context.HttpContext;
            var requestAborted = httpContext.RequestAborted;
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(requestAborted))
            {
                timeout.CancelAfter(_milliseconds);
                httpContext.RequestAborted = timeout.Token;
                try
                {
                    await next();
                }
                finally
                {
                    httpContext.RequestAborted = requestAborted;
                }
            }
        }
    }
}
