// Stand-in for Plugin.StoreReview: no store is reached; each review request is recorded for the host and tests.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.StoreReview
{
    public interface IStoreReview
    {
        Task RequestReview(bool testMode);
    }

    public static class CrossStoreReview
    {
        public static IStoreReview Current { get; } = new StoreReviewImplementation();

        /// <summary>
        /// This is not in the library: it gives a copy of each request's testMode flag, in call
        /// order.
        /// </summary>
        public static IReadOnlyList<bool> Requests => StoreReviewImplementation.Requests;

        private sealed class StoreReviewImplementation : IStoreReview
        {
            private static readonly List<bool> Asked = new List<bool>();

            public static IReadOnlyList<bool> Requests
            {
                get
                {
                    lock (Asked)
                    {
                        return Asked.ToArray();
                    }
                }
            }

            public Task RequestReview(bool testMode)
            {
                lock (Asked)
                {
                    Asked.Add(testMode);
                }
                return Task.CompletedTask;
            }
        }
    }
}
