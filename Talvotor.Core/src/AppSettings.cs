/*
 * Keeps user and app state in MAUI Preferences through static properties. Most properties go
 * through the private Get/Set overloads, whose CallerMemberName parameter makes the calling
 * property's name the storage key, so renaming a property loses its stored value. DeviceToken and
 * OrderId each make one fallback GUID per process and write it on the first read. DeviceToken also
 * keeps ApiSettings.DeviceToken in step, on that first store and on every set. OnboardingShown and
 * SettingsCulture call Preferences directly, each with its own encoding.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.API;
using Microsoft.Maui.Storage;

namespace Talvotor.Core
{
    public class AppSettings
    {
        private const int OnboardingVersion = 0;

        /// <summary>
        /// Held only in memory, not in Preferences; MainViewModel sets it once its initial tabs
        /// have been navigated to.
        /// </summary>
        public static bool AppReady { get; set; }

        public static CultureInfo SettingsCulture
        {
            // The setter stores CultureInfo.Name, e.g. "ru-RU", and this getter turns it back into
            // a CultureInfo; an empty stored name means nothing was saved, so the device UI
            // culture is returned.
            get
            {
                var cultureString = Preferences.Get(nameof(SettingsCulture), string.Empty);
                return !cultureString.IsNullOrEmpty()
                    ? new CultureInfo(cultureString!)
                    : CultureInfo.CurrentUICulture;
            }
            set => Preferences.Set(nameof(SettingsCulture), value.Name);
        }

        /// <summary>
        /// Each string property stores under its own name, e.g. the key "CustomerId", and reads as
        /// an empty string until it is set.
        /// </summary>
        public static string CustomerId
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        /// <summary>
        /// AppStart treats an empty or whitespace token as not signed in and sends the user to
        /// phone entry.
        /// </summary>
        public static string CustomerToken
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        /// <summary>
        /// MainViewModel replaces a stored old capital name here with the new one, ignoring case.
        /// </summary>
        public static string UsersCity
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        public static string UsersName
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        public static string UsersSurname
        {
            get => Get(string.Empty);
            set => Set(value);
        }


        public static string UsersBirthdate
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        public static string UsersGender
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        public static string UsersEmail
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        public static string UsersPhone
        {
            get => Get(string.Empty);
            set => Set(value);
        }


        public static string DeviceId
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        public static string FirebaseToken
        {
            get => Get(string.Empty);
            set => Set(value);
        }

        /// <summary>
        /// Boolean flags read false until first set.
        /// </summary>
        public static bool FinishedOnboarding
        {
            get => Get(false);
            set => Set(value);
        }

        public static bool WheelOfFortuneOnboardingCompleted
        {
            get => Get(false);
            set => Set(value);
        }

        public static bool WheelOfFortuneFirstSpinDone
        {
            get => Get(false);
            set => Set(value);
        }

        public static bool OnboardingShown
        {
            // Stored as an int, not a bool: 0 means shown, and -1 (also the default when the key
            // is missing) means not shown; any other stored number also reads as false.
            get => Preferences.Get(nameof(OnboardingShown), -1) == 0;
            set => Preferences.Set(nameof(OnboardingShown), value ? 0 : -1);
        }

        /// <summary>
        /// Generated once, when the class is first used; it is the value written on the first read
        /// and the fallback when the stored text is not a GUID.
        /// </summary>
        private static readonly Guid s_defaultDeviceToken = Guid.NewGuid();

        public static Guid DeviceToken
        {
            get
            {
                // On the first read the fallback is stored and pushed to ApiSettings, so later
                // launches reuse it instead of a fresh per-process GUID.
                if (!Preferences.ContainsKey(nameof(DeviceToken)))
                {
                    Preferences.Set(nameof(DeviceToken), s_defaultDeviceToken.ToString());
                    ApiSettings.DeviceToken = s_defaultDeviceToken;
                }

                // If the stored text does not parse, the fallback is returned but not written
                // back, so each run of the process can report a different token.
                if (!Guid.TryParse(
                        Preferences.Get(nameof(DeviceToken), s_defaultDeviceToken.ToString()),
                        out var deviceToken
                    ))
                {
                    return s_defaultDeviceToken;
                }

                return deviceToken;
            }
            set
            {
                // Persisting and updating ApiSettings together lets the API layer use the new
                // token at once.
                Preferences.Set(nameof(DeviceToken), value.ToString());
                ApiSettings.DeviceToken = value;
            }
        }

        /// <summary>
        /// OrderId follows the same pattern as DeviceToken but never touches ApiSettings.
        /// </summary>
        private static readonly Guid s_defaultOrderId = Guid.NewGuid();

        public static Guid OrderId
        {
            get
            {
                if (!Preferences.ContainsKey(nameof(OrderId)))
                {
                    Preferences.Set(nameof(OrderId), s_defaultOrderId.ToString());
                }

                if (!Guid.TryParse(
                        Preferences.Get(nameof(OrderId), s_defaultOrderId.ToString()),
                        out var orderId
                    ))
                {
                    return s_defaultOrderId;
                }

                return orderId;
            }
            // Set(string) takes the key "OrderId" from this property, the same key the getter
            // reads directly.
            set => Set(value.ToString());
        }

        public static bool IsDoneFirstOrder
        {
            get => Get(false);
            set => Set(value);
        }

        public static bool IsShowedUserFeedbackDialog
        {
            get => Get(false);
            set => Set(value);
        }

        /// <summary>
        /// Counters read 0 until first set.
        /// </summary>
        public static int NewUpdateShowsCount
        {
            get => Get(0);
            set => Set(value);
        }

        public static int IconVersion
        {
            get => Get(0);
            set => Set(value);
        }

        public static int CrmVersion
        {
            get => Get(0);
            set => Set(value);
        }

        /// <summary>
        /// When the key is left out, the compiler fills it with the calling member's name, so these
        /// helpers must be called from the property's own accessor for the key to match.
        /// </summary>
        private static int Get(int defaultValue, [CallerMemberName] string key = "")
            => Preferences.Get(key, defaultValue);

        private static void Set(int value, [CallerMemberName] string key = "")
            => Preferences.Set(key, value);


        private static double Get(double defaultValue, [CallerMemberName] string key = "")
            => Preferences.Get(key, defaultValue);

        private static void Set(double value, [CallerMemberName] string key = "")
            => Preferences.Set(key, value);


        private static bool Get(bool defaultValue, [CallerMemberName] string key = "")
            => Preferences.Get(key, defaultValue);

        private static void Set(bool value, [CallerMemberName] string key = "")
            => Preferences.Set(key, value);


        /// <summary>
        /// With the empty-string defaults passed above, this returns the stored string or an empty
        /// one.
        /// </summary>
        private static string? Get(string defaultValue, [CallerMemberName] string key = "")
            => Preferences.Get(key, defaultValue);

        private static void Set(string value, [CallerMemberName] string key = "")
            => Preferences.Set(key, value);


        private static DateTime Get(DateTime defaultValue, [CallerMemberName] string key = "")
            => Preferences.Get(key, defaultValue);

        private static void Set(DateTime value, [CallerMemberName] string key = "")
            => Preferences.Set(key, value);
    }
}
