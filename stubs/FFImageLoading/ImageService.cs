// Stand-in for FFImageLoading: the image service loads the bytes of an image source and keeps them in memory.
// Only loopback hosts are fetched; any other host fails to load, since this machine reaches no other address.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Config;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        Memory,
        Disk,
        All,
        None
    }
}

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public HttpClient HttpClient { get; set; }
    }
}

namespace FFImageLoading.Work
{
    /// <summary>
    /// Empty here; the library's image information describes the loaded image, such as its size.
    /// </summary>
    public class ImageInformation
    {
    }

    public interface ITransformation
    {
    }
}

namespace FFImageLoading
{
    public sealed class ImageService
    {
        private static readonly Lazy<ImageService> Current = new Lazy<ImageService>(() => new ImageService());
        private readonly ConcurrentDictionary<string, byte[]> _memory = new ConcurrentDictionary<string, byte[]>();

        public static ImageService Instance => Current.Value;

        public Configuration Config { get; private set; } = new Configuration();

        public void Initialize(Configuration configuration) => Config = configuration ?? new Configuration();

        internal static async Task<ImageInformation> LoadAsync(ImageSource source, Cache.CacheType? cacheType, CancellationToken token)
        {
            var service = Current.Value;
            switch (source)
            {
                case UriImageSource uri:
                    var key = uri.Uri.ToString();
                    // Any cache type but None keeps the bytes in this process's memory; there is
                    // no disk cache here.
                    var useCache = cacheType != Cache.CacheType.None;
                    if (!useCache || !service._memory.TryGetValue(key, out var bytes))
                    {
                        if (!uri.Uri.IsLoopback)
                        {
                            throw new HttpRequestException($"{uri.Uri.Host} is not reachable from this machine");
                        }
                        var client = service.Config.HttpClient ??= new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
                        bytes = await client.GetByteArrayAsync(uri.Uri, token).ConfigureAwait(false);
                        if (useCache)
                        {
                            service._memory[key] = bytes;
                        }
                    }
                    break;
                // Stream sources are read to the end and discarded.
                case StreamImageSource stream:
                    using (var s = await stream.Stream(token).ConfigureAwait(false))
                    {
                        await s.CopyToAsync(Stream.Null, token).ConfigureAwait(false);
                    }
                    break;
            }
            return new ImageInformation();
        }
    }
}

namespace FFImageLoading.Extensions
{
    public static class UnitsExtensions
    {
    }
}
