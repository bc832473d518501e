/*
 * Picks display text for the current language. Multilingual values are single strings whose parts
 * are separated by '|'. GetLang, GetVi and GetEn pass those parts to StringResourceUtils to choose
 * one, and GetLang falls back to the first part. The Is* flags compare the language number held in
 * CoreStore.Current. ToLang chooses between a Vietnamese and an English string, and the
 * vehicle-type and payment helpers build on GetLang, returning a default or an empty string for
 * null items.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.Wallet;
using Shared.Core;
using Shared.Core.Language;
using Shared.Core.Resources;

namespace Shared.Business.Languages
{
    public static class LanguageExtension
    {
        /// <summary>
        /// Each flag reads CoreStore.Current on every access, so it reflects language changes
        /// without caching.
        /// </summary>
        public static bool IsVn => CoreStore.Current.Language.Number == LanguageNumber.Vn;
        public static bool IsEn => CoreStore.Current.Language.Number == LanguageNumber.En;
        public static bool IsZh => CoreStore.Current.Language.Number == LanguageNumber.Zh;
        public static bool IsKo => CoreStore.Current.Language.Number == LanguageNumber.Ko;
        public static bool IsJa => CoreStore.Current.Language.Number == LanguageNumber.Ja;

        public static string GetLangName(this VehicleType vehicleType, string def = null)
        {
            if (vehicleType == null) return def ?? string.Empty;
            var langName = vehicleType.NameLang.GetLang();
            // An empty result from GetLang falls back to NameVi.
            return string.IsNullOrEmpty(langName)? vehicleType.NameVi : langName;
        }

        public static string GetLangNameByDescription(this VehicleType vehicleType)
        {
            return vehicleType == null ? string.Empty : vehicleType.Description.GetLang();
        }

        public static string GetLangPaymentName(this PaymentTypesItem item, string def = null)
        {
            return item == null ? def ?? string.Empty : item.PaymentName.GetLang();
        }

        public static string ToLang(string vn, string en, string def = null)
        {
            if (IsVn)
            {
                return ToLangVn(vn, def);
            }

            // Languages other than Vietnamese and English also get the Vietnamese text. With Ko
            // active, ToLang("Xin chào", "Hello") returns "Xin chào". With En active and a blank
            // en, it returns vn, or def when vn is blank too.
            return IsEn && !string.IsNullOrWhiteSpace(en) ? en : ToLangVn(vn, def);
        }

        public static string GetLang(this string multilingualString)
        {
            if (string.IsNullOrWhiteSpace(multilingualString)) return string.Empty;
            // "A|B|C" splits into three parts. A string without '|' gives one part, so index 0
            // always exists.
            var multilingualStrings = multilingualString.Split('|');
            try
            {
                var defaultStrings = StringResourceUtils.GetDefaultStrings(multilingualStrings);
                if (!string.IsNullOrWhiteSpace(defaultStrings)) return defaultStrings;
            }
            catch (Exception)
            {
                // Any exception from StringResourceUtils is swallowed, and the first part is
                // returned instead.
                return multilingualStrings[0];
            }

            return multilingualStrings[0];
        }

        public static string GetVi(this string multilingualString)
        {
            if (string.IsNullOrWhiteSpace(multilingualString)) return string.Empty;
            var multilingualStrings = multilingualString.Split('|');
            // Unlike GetLang, this lets exceptions from StringResourceUtils propagate and has no
            // first-part fallback.
            return StringResourceUtils.GetDefaultStrings(LanguageNumber.Vn, multilingualStrings);
        }

        public static string GetEn(this string multilingualString)
        {
            if (string.IsNullOrWhiteSpace(multilingualString)) return string.Empty;
            var multilingualStrings = multilingualString.Split('|');
            return StringResourceUtils.GetDefaultStrings(LanguageNumber.En, multilingualStrings);
        }

        private static string ToLangVn(string vn, string def = null)
        {
            // Whitespace-only vn counts as missing, so def is returned, or an empty string when
            // def is null.
            if (!string.IsNullOrWhiteSpace(vn)) return vn;
            return def ?? string.Empty;
        }
    }
}
