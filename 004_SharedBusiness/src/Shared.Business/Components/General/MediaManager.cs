using System;
using System.Threading;
using System.Timers;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Timer = System.Timers.Timer;

namespace Shared.Business.Components.General
{
    /// <summary>
    /// Support cho Android và IOS
    /// Android:  nếu phát nhạc quá lâu thì máy sẽ lag, giải pháp dùng tiến trình ngầm plugin SimpleAudioPlayer hiện tại ăn chưa ổn lắm.
    /// Android 12 có vấn đề về background hoạt động, chờ phát triển getFullScreenNotify được
    /// IOS   : không thể gọi hàm Vibration sau khi cho ứng dụng ngủ hoặc thoát với quyền của ngừi dùng vì vậy bắt buộc phải check trạng thái và bật tắt trước
    /// </summary>
    public partial class MediaManager
    {
        private readonly Timer _timer; 

        private static readonly Lazy<MediaManager> Lazy = new Lazy<MediaManager>(() => new MediaManager(), LazyThreadSafetyMode.PublicationOnly);
        private readonly IVibrator _vibrator; 
        private IosBackgroundPlayAudio _backgroundPlayAudio; 

        private MediaManager()
        {
            _timer = new Timer();
            if (Utils.iOS)
            {
                _vibrator = new IosVibrator();
            }
            else
            {
                 _vibrator = new AndroidVibrator();
            }
            _backgroundPlayAudio = new IosBackgroundPlayAudio();
        }
        public static MediaManager Current => Lazy.Value;
        private ISimpleAudioPlayer _player => SimpleAudioPlayerService.Current;
        
        /// <summary>
        /// Phát - Rung & Dừng theo thijme gian, nếu play & vibrator time <=0 sẽ không có dừng gọi Stop để tắt cả 2 thủ công
        /// </summary>
        public  void Play(string source, int timeDelay, int vibratorTime = 0, bool isLoop = false )
        {
            PlaySound(source, isLoop && timeDelay > 0);
            PlayVibrator(vibratorTime);
            
            if(timeDelay <= 0)return;
            _timer.PostDelayed(Stop, timeDelay * 1000);
        }

        public static void PlayRingtone(int timeDelay, string source = null)
        {
             Current.Play(source ?? Raws.RalririxRingtone, timeDelay, 4);
        }

        public void Stop()
        {
            StopSound();
            StopVibrator();
        }
        
        public void PlaySound(string source, int time, bool isLoop = false)
        {
            PlaySound(source, isLoop);
            if (time <= 0) return;
            _timer.PostDelayed(StopSound, time * 1000);
        }

        private void PlaySound(string source, bool isLoop)
        {
            try
            {
                StopSystemSound();
                _player.Stop();
                if (Utils.iOS && CoreStore.Current.IsStopped)
                {
                    //https://github.com/TUNER88/iOSSystemSoundsLibrary
                    PlaySystemSound(1320, isLoop);
                }
                else
                {
                    _player.Load(source);
                    _player.Loop = isLoop;
                    _player.Play();
                }
            }
            catch (Exception e)
            {
                Logger.Debug("MediaManager PlaySound", e);
            }
        }

        /// <summary>
        /// Update cho Ios cần phát nhạc background, có thể hiện nút điều chỉnh nhạc trên CC 
        /// Nếu không có nút này sẽ điều chỉnh âm thanh music player bên android? hay tât cả các âm thanh của máy?
        /// </summary>
        public void StopSystemSound()
        {
            _backgroundPlayAudio.Stop();
        }

        /// <summary>
        /// Link tham khảo: https://github.com/TUNER88/iOSSystemSoundsLibrary
        /// </summary>
        public void PlaySystemSound(int soundId, bool isLoop = true)
        {
            _backgroundPlayAudio.Play(soundId, isLoop);
        }


        public bool IsPlaying => _player?.IsPlaying ?? false;
        
        private void StopSound()
        {
            try
            {
                _backgroundPlayAudio.Stop();
                _timer?.Close();
                _player?.Stop();
            }
            catch (Exception e)
            {
                Logger.Debug("MediaManager StopSound", e);
            }
        }
        
        public void PlayVibrator(int time)
        {
            StopVibrator();
            if (time <= 0) return;
            _vibrator.Play(time);
        }

        private void StopVibrator()
        {
            try
            {
                _vibrator?.Stop();
            }
            catch (Exception e)
            {
                Logger.Debug("MediaManager StopVibrator", e);
            }
        }
    }

    /// <summary>
    /// Hiện tại đang dùng vibrator thường, config âm thanh thôi, chỉ config vibration
    /// Nếu cần có thể dùng https://github.com/andrewleech/iOSHapticsLibrary
    /// </summary>
    class AndroidVibrator : IVibrator
    {
        public void Play(int time)
        {
            try
            {
                Xamarin.Essentials.Vibration.Vibrate(TimeSpan.FromSeconds(time));
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException ex)
            {
                // Feature not supported on device
                Logger.Debug("PlayVibrator =>", ex);
            }
            catch (Exception ex)
            {
                // Other error has occurred.
                Logger.Debug("PlayVibrator =>", ex);
            }
        }
        
        public void Stop()
        {
            try
            {
                Xamarin.Essentials.Vibration.Cancel();
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException ex)
            {
                // Feature not supported on device
                Logger.Debug("StopVibrator =>", ex);
            }
            catch (Exception ex)
            {
                // Other error has occurred.
                Logger.Debug("StopVibrator =>", ex);
            }
        }
    }
    
    /// <summary>
    /// Cần thread riêng để tách ra phát nhạc và rung, không thể dùng chung?
    /// </summary>
    class IosVibrator : IVibrator
    {
        private CountDownTimer _timerVibrating;
        private bool _isVibratingIos;

        public void Play(int time)
        {
            try
            {
                _timerVibrating?.Cancel();
                _timerVibrating = new CountDownTimer(time * 1000, 500);
                _timerVibrating.StartImmediate(null);
                _isVibratingIos = true;
                _timerVibrating.OnTick += (long l) =>
                {
                    if (!_isVibratingIos)
                    {
                        _timerVibrating.Cancel();
                    }

                    Xamarin.Essentials.Vibration.Vibrate();
                };
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException ex)
            {
                // Feature not supported on device
                Logger.Debug("PlayVibrator =>", ex);
            }
            catch (Exception ex)
            {
                // Other error has occurred.
                Logger.Debug("PlayVibrator =>", ex);
            }
        }

        public void Stop()
        {
            _isVibratingIos = false;
            _timerVibrating?.Cancel();
        }
    }

    class IosBackgroundPlayAudio
    {
        private readonly Timer _timer;
        private bool _isVibratingIos;
        private int _soundId;

        public IosBackgroundPlayAudio()
        {
            _timer = new Timer
            {
                Interval = 2000,
                AutoReset = false,
            };
            _timer.Elapsed += Elapsed;
        }

        public void Play(int soundId, bool isLoop)
        {
            _timer.Close();
            _timer.AutoReset = isLoop;
            _soundId = soundId;
            _isVibratingIos = true;
            Start();
            _timer.Start();
        }

        private void Elapsed(object sender, ElapsedEventArgs e)
        {
            Start();
        }

        private void Start()
        {
            if (!_isVibratingIos)
            {
                _timer.Close();
                return;
            }
            SimpleAudioPlayerService.Current.StopSystemSound();
            SimpleAudioPlayerService.Current.PlaySystemSound(_soundId);
        }

        public void Stop()
        {
            SimpleAudioPlayerService.Current.StopSystemSound();
            _isVibratingIos = false;
            _timer?.Close();
        }
    }
}
