using FFImageLoading.Forms;
using Newtonsoft.Json;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.StoragePreference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Core.Utilities
{
	public static class Utils
	{
		public const string ViVn = "vi-VN";
		public const string Seperator = ", ";
		public const string ZeroK = "0k";
		public static readonly Regex RegexNotLetter = new Regex(@"[^a-zA-Z0-9]");
		public static readonly Regex RegexNumber = new Regex("[0-9]");
		private static readonly RandomNumberGenerator randomGenerator = RandomNumberGenerator.Create();
		private static readonly string[] chars = {
			"aAeEoOuUiIdDyY",
			"áàạảãâấầậẩẫăắằặẳẵ",
			"ÁÀẠẢÃÂẤẦẬẨẪĂẮẰẶẲẴ",
			"éèẹẻẽêếềệểễ",
			"ÉÈẸẺẼÊẾỀỆỂỄ",
			"óòọỏõôốồộổỗơớờợởỡ",
			"ÓÒỌỎÕÔỐỒỘỔỖƠỚỜỢỞỠ",
			"úùụủũưứừựửữ",
			"ÚÙỤỦŨƯỨỪỰỬỮ",
			"íìịỉĩ",
			"ÍÌỊỈĨ",
			"đ",
			"Đ",
			"ýỳỵỷỹ",
			"ÝỲỴỶỸ"
		};

		public static readonly bool Android = Device.RuntimePlatform == Device.Android;
		public static readonly bool iOS = Device.RuntimePlatform == Device.iOS;
		public static readonly int VersionCode = int.Parse(VersionTracking.CurrentBuild);
		public static bool IsTablet = DeviceInfo.Idiom == DeviceIdiom.Tablet;
		public static int DeviceWidth = (int)(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density);
		//HEIGHT
		public static int DeviceHeight = (int)(DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density);

		public static bool IsDebug()
		{
#if DEBUG
			return true;
#else
			return false;
#endif
		}

		#region Util Processing
		public static bool IsPrimitiveType(Type type)
		{
			return (type == typeof(object) || type == typeof(string) || type == typeof(char) || type == typeof(bool) ||
				type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(long) ||
				type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong) || type == typeof(nint) ||
				type == typeof(float) || type == typeof(double) || type == typeof(decimal));
		}

		public static string GetUnicodeSha1(string value)
		{
			var data = Encoding.Unicode.GetBytes(value);
			var hash = new SHA1Managed().ComputeHash(data);
			var stringBuilder = new StringBuilder();

			foreach (var b in hash)
			{
				if (stringBuilder.Length != 0)
				{
					stringBuilder.Append("-");
				}

				stringBuilder.Append(b.ToString("X2"));
			}

			return stringBuilder.ToString();
		}

		public static string Unsign(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return string.Empty;
			}

			for (int i = 1; i < chars.Length; i++)
			{
				for (int j = 0; j < chars[i].Length; j++)
				{
					str = str.Replace(chars[i][j], chars[0][i - 1]);
				}
			}
			return str.ToLower();
		}

		public static bool IsHttp(string url)
		{
			return Uri.IsWellFormedUriString(url, UriKind.Absolute);
		}

		public static bool HasSpecialCharacter(string txt)
		{

			if (string.IsNullOrEmpty(txt))
			{
				return false;
			}
			Regex regex = new Regex(@"^[a-zA-Z0-9]{1,100}$");
			return !regex.IsMatch(txt);
		}

		public static bool ValidateVehiclePlateList(string txt)
		{
			if (string.IsNullOrEmpty(txt))
			{
				return false;
			}
			Regex regex = new Regex(@"^[a-zA-Z0-9 ]{1,32}$");
			return regex.IsMatch(txt);
		}

		public static string ConvertDistanceToString(double distance)
		{
			if (distance < 1000)
			{
				return string.Format("{0:0} m", distance);
			}
			return string.Format("{0:0.0} km", distance / 1000);
		}

		public static string ConvertDistanceToString(int distance)
		{
			return distance < 0 ? "0 m" : ConvertDistanceToString((double)distance);
		}

		public static int GetMonth(int totalMonths)
		{
			int month = totalMonths % 12;
			if (month == 0)
			{
				month = 12;
			}
			return month;
		}

		public static int GetYear(int totalMonths)
		{
			int month = totalMonths % 12;
			int year = totalMonths / 12;
			if (month == 0)
			{
				year -= 1;
			}
			return year;
		}

		public static int GetHour(int totalSeconds)
		{
			return totalSeconds / 3600;
		}

		public static int GetMinute(int totalSeconds)
		{
			return totalSeconds % 3600 / 60;
		}

		public static int GetSecond(int totalSeconds)
		{
			return totalSeconds % 3600 % 60;
		}

		public static bool IphoneX()
		{
			return iOS && DeviceDisplay.MainDisplayInfo.Height == 2436;
		}

		public static bool IphoneSafeArea()
		{
			return iOS && (DeviceDisplay.MainDisplayInfo.Height == 2436 || DeviceDisplay.MainDisplayInfo.Height == 2688 || DeviceDisplay.MainDisplayInfo.Height == 1792);
		}

		public static int PortraitTopHeight(int height)
		{
			return IphoneSafeArea() ? height + 34 : height;
		}

		public static int PortraitBottomHeight(int height)
		{
			return IphoneSafeArea() ? height + 34 : height;
		}

		public static int LandscapeBottomHeight(int height)
		{
			return IphoneSafeArea() ? height + 21 : height;
		}

		public static int LandscapeLeftRightHeight(int height)
		{
			return IphoneSafeArea() ? height + 44 : height;
		}

		public static bool IsOrigin(double lat, double lng)
		{
			return lat.Equals(0) || lng.Equals(0);
		}

		public static double CalculateDistance(double fromnLat, double fromLng, double toLat, double toLng)
		{
			return Location.CalculateDistance(new Location(fromnLat, fromLng), new Location(toLat, toLng), DistanceUnits.Kilometers);
		}

		public static bool CallPhone(string phone)
		{
			if (string.IsNullOrWhiteSpace(phone))
			{
				return false;
			}
			try
			{
				PhoneDialer.Open(phone);
				return true;
			}
			catch (ArgumentNullException)
			{
			}
			catch (FeatureNotSupportedException)
			{
			}
			catch (Exception)
			{
			}
			return false;
		}

		public static string FormatToPhoneNumber(string number)
		{
			if (string.IsNullOrWhiteSpace(number))
			{
				return null;
			}
			try
			{
				number = number.Trim();
				int length = number.Length;
				if (length <= 6)
				{
					return number;
				}
				StringBuilder result = new StringBuilder();
				result.Append(number.Substring(0, length - 6)).Append(" ").Append(number.Substring(length - 6, 3)).Append(" ").Append(number.Substring(length - 3, 3));
				return result.ToString();
			}
			catch (Exception e)
			{
				Logger.WriteFile("FormatToPhoneNumber =>>", e);
			}
			return null;
		}

		public static string FormatVndMoney(double number)
		{
			return FormatMoney(number);
		}

		public static string FormatMoney(double number)
		{
			return string.Format(CultureInfo.GetCultureInfo(ViVn), "{0:c0}", number);
		}

		public static string FormatMoneyByVnd(int? money)
		{
			return FormatMoney((double)(money ?? 0));
		}

		public static string FormatNumber(double number)
		{
			if (number == 0)
			{
				return "0";
			}
			return string.Format(CultureInfo.GetCultureInfo("es-ES"), "{0:##,#}", number);
		}

		public static int ConvertMoney(string p)
		{
			try
			{
				double money = double.Parse(p);
				int convertMoney = ((int)(money / 1000)) * 1000;
				return convertMoney;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		public static double ParseMoney(string data)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(data))
				{
					return 0;
				}
				string number = string.Empty;
				double result = 0;
				foreach (char c in data)
				{
					if (char.IsDigit(c))
					{
						number += c.ToString();
					}
				}
				if (number.Length > 0)
				{
					result = double.Parse(number);
				}
				return result;
			}
			catch (Exception e)
			{
				Logger.Debug("ParseMoney", e);
				return 0;
			}
		}

		public static string FilterNumber(string data)
		{
			if (string.IsNullOrWhiteSpace(data))
			{
				return string.Empty;
			}
			string result = string.Empty;
			foreach (char c in data)
			{
				if (char.IsDigit(c))
				{
					result += c.ToString();
				}
			}
			return result;
		}

		public static List<string> FilterListNumber(string data)
		{
			if (string.IsNullOrWhiteSpace(data))
			{
				return null;
			}
			List<string> result = new List<string>();
			var s = data.SplitOnWhitespace();
			foreach (string s1 in s)
			{
				bool isValid = false;
				foreach (char c in s1)
				{
					if (!char.IsDigit(c))
					{
						isValid = true;
						break;
					}
				}
				if (!isValid)
				{
					result.Add(s1);
				}
			}
			return result;
		}
		public static string ConvertLongToFullDate(long inputNumber)
		{
			DateTime result = DateTimeExtender.Second2DateTime(inputNumber);
			DayOfWeek day = result.DayOfWeek;
			TimeSpan time = result.TimeOfDay;
			string output = "";
			switch (day)
			{
				case DayOfWeek.Sunday:
					output = "Chủ nhật";
					break;
				case DayOfWeek.Monday:
					output = "Thứ hai";
					break;
				case DayOfWeek.Tuesday:
					output = "Thứ ba";
					break;
				case DayOfWeek.Wednesday:
					output = "Thứ tư";
					break;
				case DayOfWeek.Thursday:
					output = "Thứ năm";
					break;
				case DayOfWeek.Saturday:
					output = "Thứ bảy";
					break;
				case DayOfWeek.Friday:
					output = "Thứ sáu";
					break;
			}
			return output + ", " + time.Hours.ToString() + ":" + time.Minutes.ToString() + ", " + result.ToString("dd/MM/yyyy");
		}

		public static string ConvertLongToDayHour(long inputNumber)
		{
			DateTime result = DateTimeExtender.Second2DateTime(inputNumber);
			TimeSpan time = result.TimeOfDay;
			return time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + Seperator + result.ToString("dd/MM/yyyy");
		}

		public static string ConvertLongToDay(long inputNumber, string format = "dd/MM/yyyy")
		{
			DateTime result = DateTimeExtender.Second2DateTime(inputNumber);
			return result.ToString(format);
		}

		public static int Increase(double first, double seconds)
		{
			if (first < seconds)
			{
				return -1;
			}
			if (first > seconds)
			{
				return 1;
			}
			return 0;
		}

		public static int Increase(Enum first, Enum seconds)
		{
			return first.CompareTo(seconds);
		}

		public static int Decrease(double first, double seconds)
		{
			if (first < seconds)
			{
				return 1;
			}
			if (first > seconds)
			{
				return -1;
			}
			return 0;
		}

		public static int Decrease(Enum first, Enum seconds)
		{
			return seconds.CompareTo(first);
		}

		public static bool IsOriginLocation(LatLng location)
		{
			return location == null || location.Latitude == 0 || location.Longitude == 0;
		}

		public static string CreateKeys(int min, int max)
		{
			int nbChars = GetRandomInt(max - min + 1) + min;
			string result = "";
			for (int i = 0; i < nbChars; i++)
			{
				result += ((char)(GetRandomInt(80) + 48)).ToString();
			}
			Logger.Debug("CreateKeys ==" + result.Length);
			return result;
		}

		public static int GetRandomInt(int max)
		{
			byte[] bytes = new byte[4];
			lock (randomGenerator)
			{
				randomGenerator.GetBytes(bytes);
			}
			return (int)Math.Floor(BitConverter.ToUInt32(bytes, 0) / 4294967296.0 * max);
		}

		public static bool IsNetConnected()
		{
			return Connectivity.NetworkAccess.IsConnected();
		}

		public static bool IsValidImagePath(string url)
		{
			if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
			{
				return false;
			}
			Regex regex = new Regex(@"\.(jpg|jpeg|png)$", RegexOptions.IgnoreCase);
			return regex.IsMatch(url);
		}

		public static bool IsValidWebLink(string url)
		{
			return Uri.IsWellFormedUriString(url, UriKind.Absolute);
		}

		public static string GetImageValid(string imageLink, string defaultSource = "")
		{
			if (string.IsNullOrEmpty(imageLink))
			{
				return defaultSource;
			}
			return IsValidImagePath(imageLink) ? imageLink : defaultSource;
		}

		public static string GetEnumDescription(Enum value)
		{
			DescriptionAttribute[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
			return attributes != null && attributes.Any() ? attributes.First().Description : value.ToString();
		}

		public static string RandomString(int size, bool lowerCase = false)
		{
			Random _random = new Random();
			StringBuilder builder = new StringBuilder(size);
			char offset = lowerCase ? 'a' : 'A';
			for (int i = 0; i < size; i++)
			{
				char @char = (char)_random.Next(offset, offset + 26);
				builder.Append(@char);
			}
			return lowerCase ? builder.ToString().ToLower() : builder.ToString();
		}

		#endregion

		#region String
		public static string RemoveCharNotNumber(this string data)
		{
			if (string.IsNullOrWhiteSpace(data))
			{
				return string.Empty;
			}
			try
			{
				var stringBuilder = string.Empty;
				foreach (char c in data)
				{
					if (char.IsDigit(c))
					{
						stringBuilder += c.ToString();
					}
				}
				return stringBuilder;
			}
			catch (Exception e)
			{
				Console.WriteLine("RemoveCharNotNumber =>> {0}", e.Message);
				return string.Empty;
			}
		}

		public static string RemoveWhitespace(this string data)
		{
			if (string.IsNullOrWhiteSpace(data))
			{
				return string.Empty;
			}
			return new string(data.Where(c => !char.IsWhiteSpace(c)).ToArray());
		}

		public static string FormatMoneyByThousand(double money)
		{
			if (money < 0)
			{
				money = 0;
			}
			return (money / 1000) + "k";
		}
		#endregion

		#region DateTime
		public static string ConvertLongToDatetime(long inputNumber)
		{
			if (inputNumber <= 0)
			{
				return "Không xác định";
			}
			DateTime result = DateTimeExtender.Second2DateTime(inputNumber);
			return result.ToLocalTime().ToString("dd/MM/yyyy HH:mm");
		}
		#endregion

		#region Parameter
		public static int GetParameter(object parameter)
		{
			int index = -1;
			if (parameter is double d)
			{
				index = (int)Math.Round(d);
			}
			else if (parameter is int i)
			{
				index = i;
			}
			else
			{
				try
				{
					if (parameter is string v)
					{
						index = (int)Math.Round(double.Parse(v));
					}
				}
				catch (Exception)
				{
					index = -1;
				}
			}
			return index;
		}
		#endregion
	}
}
