// Stand-in for FFImageLoading.Forms: an image view that loads its source and reports the result; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            public SuccessEventArgs(ImageInformation imageInformation) => ImageInformation = imageInformation;

            public ImageInformation ImageInformation { get; }
        }

        /// <summary>
        /// Empty here; the library's error arguments carry the exception that stopped the load.
        /// </summary>
        public class ErrorEventArgs : EventArgs
        {
        }

        /// <summary>
        /// Empty here; in the library the finish arguments carry the scheduled work.
        /// </summary>
        public class FinishEventArgs : EventArgs
        {
        }

        public class DownloadStartedEventArgs : EventArgs
        {
        }

        public class DownloadProgressEventArgs : EventArgs
        {
        }
    }

    public class CachedImage : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null, propertyChanged: (b, o, n) => ((CachedImage)b).Load());

        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);

        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty CacheTypeProperty =
            BindableProperty.Create(nameof(CacheType), typeof(CacheType?), typeof(CachedImage), null);

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty BitmapOptimizationsProperty =
            BindableProperty.Create(nameof(BitmapOptimizations), typeof(bool?), typeof(CachedImage), null);

        public static readonly BindableProperty TransformationsProperty =
            BindableProperty.Create(nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage), null,
                defaultValueCreator: b => new List<ITransformation>());

        public static readonly BindableProperty SuccessCommandProperty =
            BindableProperty.Create(nameof(SuccessCommand), typeof(ICommand), typeof(CachedImage), null);

        public static readonly BindableProperty ErrorCommandProperty =
            BindableProperty.Create(nameof(ErrorCommand), typeof(ICommand), typeof(CachedImage), null);

        public static readonly BindableProperty FinishCommandProperty =
            BindableProperty.Create(nameof(FinishCommand), typeof(ICommand), typeof(CachedImage), null);

        private CancellationTokenSource _loading;

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect
        {
            get => (Aspect)GetValue(AspectProperty);
            set => SetValue(AspectProperty, value);
        }

        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        public CacheType? CacheType
        {
            get => (CacheType?)GetValue(CacheTypeProperty);
            set => SetValue(CacheTypeProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public bool? BitmapOptimizations
        {
            get => (bool?)GetValue(BitmapOptimizationsProperty);
            set => SetValue(BitmapOptimizationsProperty, value);
        }

        public List<ITransformation> Transformations
        {
            get => (List<ITransformation>)GetValue(TransformationsProperty);
            set => SetValue(TransformationsProperty, value);
        }

        public ICommand SuccessCommand
        {
            get => (ICommand)GetValue(SuccessCommandProperty);
            set => SetValue(SuccessCommandProperty, value);
        }

        public ICommand ErrorCommand
        {
            get => (ICommand)GetValue(ErrorCommandProperty);
            set => SetValue(ErrorCommandProperty, value);
        }

        public ICommand FinishCommand
        {
            get => (ICommand)GetValue(FinishCommandProperty);
            set => SetValue(FinishCommandProperty, value);
        }

        /// <summary>
        /// Placeholders, aspect, downsampling, transformations and bitmap options are stored but
        /// never read here; only Source, CacheType and the three commands take part in a load.
        /// </summary>
        private async void Load()
        {
            _loading?.Cancel();
            var source = Source;
            if (source == null)
            {
                return;
            }
            var cts = _loading = new CancellationTokenSource();
            ImageInformation info = null;
            try
            {
                info = await ImageService.LoadAsync(source, CacheType, cts.Token);
            }
            catch (Exception)
            {
            }
            if (cts.IsCancellationRequested)
            {
                return;
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                if (info != null)
                {
                    Execute(SuccessCommand, new CachedImageEvents.SuccessEventArgs(info));
                }
                else
                {
                    Execute(ErrorCommand, new CachedImageEvents.ErrorEventArgs());
                }
                Execute(FinishCommand, new CachedImageEvents.FinishEventArgs());
            });
        }

        private static void Execute(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// An empty class here; the library's transformation crops the image to a circle.
    /// </summary>
    public class CircleTransformation : ITransformation
    {
    }
}
