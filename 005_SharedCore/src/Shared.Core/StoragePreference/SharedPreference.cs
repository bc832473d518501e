/*
 * Wraps Xamarin.Essentials Preferences as a static key-value store. Reference-type objects are
 * saved as JSON strings and read back, falling back to the caller's default when the stored text
 * is blank or won't deserialize. The language is kept as a plain integer under KeyLanguage.
 */
using Newtonsoft.Json;
using Shared.Core.Language;
using Shared.Core.Log;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;

namespace Shared.Core.StoragePreference
{
	public class SharedPreference
	{
		public const string KeyLanguage = "LANGUAGE";
		const string KeyLanguageCode = "LANGUAGE_CODE";
		protected static T GetObject<T>(string key, T define = default)
		{
			// Value types are rejected here and in SetObject, so only reference types go through
			// the JSON path.
			if (typeof(T).IsValueType)
			{
				throw new ArgumentException("Sửa dụng Preferences.Get để thay thế");
			}
			string raw = Preferences.Get(key, null);
			if (string.IsNullOrWhiteSpace(raw))
			{
				return define;
			}
			try
			{
				return JsonConvert.DeserializeObject<T>(raw);

			}
			catch (Exception)
			{
				Logger.Debug("SharedCache GetObject =>", key + " ===" + raw);
				return define;
			}
		}

		protected static void SetObject<T>(string key, T value)
		{
			if (typeof(T).IsValueType)
			{
				throw new ArgumentException("Sửa dụng Preferences.Set để thay thế");
			}
			if (value == null)
			{
				// Storing a null string means a later GetObject finds blank text and returns its
				// default.
				Preferences.Set(key, (string)null);
				return;
			}
			try
			{
				Preferences.Set(key, JsonConvert.SerializeObject(value));
			}
			catch (Exception e)
			{
				Logger.Debug("SharedCache SetObject", e.Message);
			}
		}

		public static void Remove(string key)
		{
			Preferences.Remove(key);
		}

		public static LanguageNumber LanguageNumber
		{
			// When no language has been saved, -1 is cast to LanguageNumber and returned.
			get => (LanguageNumber)Preferences.Get(KeyLanguage, -1);
			set => Preferences.Set(KeyLanguage, (int)value);
		}
	}
}
