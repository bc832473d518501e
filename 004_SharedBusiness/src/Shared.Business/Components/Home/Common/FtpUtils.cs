/*
 * Uploads log files to an FTP server and reports the outcome through a callback.
 * RequestSendLogThread checks the network, then on a new thread saves the temp log and builds the
 * parameters, including the folder name and the current log file to skip. SentLogFileViaFtp walks
 * each subfolder of the logger's working folder, uploads each file, and deletes it if the upload
 * succeeded. It then passes true to the callback when there was nothing to send or when at least
 * one upload succeeded, and false on an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FluentFTP;
using FluentFTP.Client.BaseClient;
using Newtonsoft.Json;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Ftp;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Common
{
	public static class FtpUtils
	{
		public static void SentLogFileViaFtp(FtpParam param)
		{
			Logger.Debug($"SentLogFileViaFtp: {FtpModel.Instance.IpAddress}:{FtpModel.Instance.Port}");
			try
			{
				// Only files one level inside subfolders are sent; files lying directly in the
				// working folder are ignored.
				var dirList = Directory.GetDirectories(Logger.WorkingFolder ?? "");
				if (dirList.Length == 0)
				{
					Logger.Debug("Không tồn tại thư mục nào để gửi");
					param.Callback?.Invoke(true);
					return;
				}

				// The using declaration disposes the client when the outer try block ends, after
				// every upload.
				using var client = new FtpClient(FtpModel.Instance.IpAddress, FtpModel.Instance.UserName, FtpModel.Instance.Password, FtpModel.Instance.Port);
				client.Connect();
				client.LegacyLogger = (level, s) => { Logger.Debug($"{level} = {s}"); };

				try
				{
					var currentLogFileName = Path.GetFileName(param.CurrentLogFile);
					var fileStatus = new List<FtpStatus>();
					foreach (var dir in dirList)
					{
						var files = Directory.GetFiles(dir);
						foreach (var file in files)
						{
							var fileName = Path.GetFileName(file);
							// The match is by name only, so a same-named file is skipped in every
							// subfolder.
							if (currentLogFileName == fileName)
							{
								continue;
							}

							// Example: LogFolder "Logs", subfolder "a", prefix "p" and file
							// "x.txt" give "/Logs/a/p_x.txt".
							var remotePath = CreateRemotePath(param, Path.GetFileName(dir), fileName);
							Logger.Debug("remotePath: " + remotePath);
							var status = client.UploadFile(file, remotePath, createRemoteDir: true);
							Logger.Debug("kết quả upload file: " + status + " - " + file);
							if (status == FtpStatus.Success)
							{
								// Failed uploads stay on disk and are picked up again on the next
								// run.
								File.Delete(file);
							}

							fileStatus.Add(status);
						}
					}

					if (fileStatus.Count == 0)
					{
						Logger.Debug("kết quả không có file log để upload");
						param.Callback?.Invoke(true);
					}
					else
					{
						// A single success makes the whole result true even when other files
						// failed.
						var dirStatus = fileStatus.Any(status => status == FtpStatus.Success);
						Logger.Debug("kết quả upload file dirStatus: " + dirStatus);
						param.Callback?.Invoke(dirStatus);
					}
				}
				catch (Exception e)
				{
					// This catch covers listing and upload errors after connecting; the outer one
					// also covers folder listing and the connection itself.
					Logger.Debug(e);
					param.Callback?.Invoke(false);
				}
			}
			catch (Exception e)
			{
				Logger.Debug(e);
				param.Callback?.Invoke(false);
			}
		}

		private static string CreateRemotePath(FtpParam param, string datetime, string fileName)
		{
			return $"/{param.LogFolder}/{datetime}/{param.PrefixLogFile}_{fileName}";
		}
	}

	public class FtpParam
	{
		public string LogFolder { get; set; }
		public string CurrentLogFile { get; set; }
		public string PrefixLogFile { get; set; }
		public Action<bool> Callback { get; set; }
	}

	public class RequestSendLogThread
	{
		public void Start(Action<bool> action = null)
		{
			// Offline, the callback gets false at once on the caller's thread; otherwise it runs
			// on the new worker thread.
			if (!NetworkAccessUtils.IsConnected())
			{
				action?.Invoke(false);
				return;
			}

			var thread = new Thread(o => { SentReportErrorViaFtp(action); });
			thread.Start();
		}

		private void SentReportErrorViaFtp(Action<bool> action = null)
		{
			Logger.SaveTempFile();
			FtpUtils.SentLogFileViaFtp(new FtpParam
			{
				LogFolder = GetLogFolder(),
				Callback = action,
				CurrentLogFile = Logger.CreateLogFile(),
				PrefixLogFile = SessionStore.User.Phone
			});
		}

		private string GetLogFolder()
		{
			var configValue = ConfigParam.GetDeveloperConfig().LogFolder;
			var logFolder = Strings.LogFolder;
			if (!string.IsNullOrWhiteSpace(configValue))
			{
				// Example: LogFolder "Logs", config "dev" and platform "Android" give
				// "Logs_dev_Android"; a blank config keeps "Logs".
				logFolder = $"{logFolder}_{configValue}_{Device.RuntimePlatform}";
			}
			else
			{
				logFolder = $"{logFolder}";
			}

			Logger.Debug("GetLogFolder =>>>>>>>>>>logFolder Config = " + logFolder);
			return logFolder;
		}
	}
}
