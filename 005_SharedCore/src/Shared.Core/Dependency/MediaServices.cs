using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Shared.Core.Log;
using Xamarin.Forms;

namespace Shared.Core.Dependency
{
    public static class RetrieveImageService
    {
        /// <summary>Gives the image of a base64 text (e.g. the user's photo), or the default image when there is none or it is not valid.</summary>
        public static void RetrieveImageFromBase64(string base64, Action<ImageSource> callback, string defaultImage = null)
        {
            if (callback == null)
            {
                return;
            }
            var bytes = Decode(base64);
            if (bytes != null && FileSystemService.Current.IsImage(bytes))
            {
                callback(ImageSource.FromStream(() => new MemoryStream(bytes)));
                return;
            }
            callback(string.IsNullOrEmpty(defaultImage) ? null : ImageSource.FromFile(defaultImage));
        }

        private static byte[] Decode(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64))
            {
                return null;
            }
            var comma = base64.IndexOf(',');
            try
            {
                return Convert.FromBase64String(comma >= 0 && base64.StartsWith("data:") ? base64.Substring(comma + 1) : base64);
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The files the app writes where the user sees them. A platform registers its implementation with
    /// DependencyService.RegisterSingleton&lt;FileSystemService&gt; (screen capture, image scaling); this default keeps
    /// files under the user's local application data folder and leaves images at their size.
    /// </summary>
    public class FileSystemService
    {
        private static readonly FileSystemService Default = new FileSystemService();

        public static FileSystemService Current => DependencyService.Get<FileSystemService>() ?? Default;

        public virtual string PublicExternalFolder
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Assembly.GetEntryAssembly()?.GetName().Name ?? "Shared.Core", "Public");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>Whether the bytes start as a PNG, JPEG, GIF, BMP or WebP file.</summary>
        public virtual bool IsImage(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return false;
            }
            return StartsWith(data, 0x89, 0x50, 0x4E, 0x47) || StartsWith(data, 0xFF, 0xD8, 0xFF) || StartsWith(data, 0x47, 0x49, 0x46)
                   || StartsWith(data, 0x42, 0x4D) || (data.Length >= 12 && StartsWith(data, 0x52, 0x49, 0x46, 0x46) && data[8] == 0x57 && data[9] == 0x45);
        }

        public bool IsImage(Stream stream) => IsImage(ReadAll(stream));

        public virtual Task<byte[]> ResizeImage(byte[] data, float width, float height) => Task.FromResult(data);

        public Task<byte[]> ResizeImage(Stream stream, float width, float height) => ResizeImage(ReadAll(stream), width, height);

        /// <summary>Saves the image in the public folder (under the album name when given); the callback gets its path, or null on failure.</summary>
        public virtual async Task SaveViewImageAsync(Stream stream, string imageName, Action<string> callback, string album = null)
        {
            string path = null;
            try
            {
                var bytes = ReadAll(stream);
                if (bytes != null && bytes.Length > 0)
                {
                    var folder = string.IsNullOrEmpty(album) ? PublicExternalFolder : Path.Combine(PublicExternalFolder, album);
                    Directory.CreateDirectory(folder);
                    path = Path.Combine(folder, Path.HasExtension(imageName) ? imageName : imageName + ".png");
                    await Task.Run(() => File.WriteAllBytes(path, bytes));
                }
            }
            catch (Exception e)
            {
                Logger.Debug("FileSystemService SaveViewImageAsync", e);
                path = null;
            }
            callback?.Invoke(path);
        }

        /// <summary>Captures the screen into an image file (in the album when given); without a platform screen there is nothing to capture and the callback gets null.</summary>
        public virtual Task CaptureAndSaveAsync(string filename, Action<string> callback, string album = null)
        {
            callback?.Invoke(null);
            return Task.CompletedTask;
        }

        private static bool StartsWith(byte[] data, params byte[] magic) => data.Length >= magic.Length && magic.Select((b, i) => data[i] == b).All(x => x);

        private static byte[] ReadAll(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            if (stream is MemoryStream memory)
            {
                return memory.ToArray();
            }
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }

    public interface ISimpleAudioPlayer
    {
        bool IsPlaying { get; }

        bool Loop { get; set; }

        bool Load(string source);

        void Play();

        void Stop();

        void PlaySystemSound(int soundId);

        void StopSystemSound();
    }

    /// <summary>Plays the app's sounds. A platform registers a real player with DependencyService; this default keeps the player's state only.</summary>
    public class SimpleAudioPlayerService : ISimpleAudioPlayer
    {
        private static readonly SimpleAudioPlayerService Default = new SimpleAudioPlayerService();

        public static ISimpleAudioPlayer Current => DependencyService.Get<ISimpleAudioPlayer>() ?? Default;

        public string Source { get; private set; }

        public bool IsPlaying { get; private set; }

        public bool Loop { get; set; }

        public bool Load(string source)
        {
            Source = source;
            IsPlaying = false;
            return !string.IsNullOrEmpty(source);
        }

        public void Play() => IsPlaying = !string.IsNullOrEmpty(Source);

        public void Stop() => IsPlaying = false;

        /// <summary>A system sound has no player here: nothing to play or stop.</summary>
        public void PlaySystemSound(int soundId)
        {
        }

        public void StopSystemSound()
        {
        }
    }
}
