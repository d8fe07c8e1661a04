/*
 * Holds two user-scoped strings, each read and written by its key through the settings base class,
 * and both are empty until first set.
 */
using System.Configuration;

namespace FileMaintenance.Properties
	{
	/// <summary>
	/// The user settings: the files last open as File 1 and File 2.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
		{
		/// <summary>
		/// One synchronized instance serves the whole process, so every caller of Default reads and
		/// writes the same values.
		/// </summary>
		private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

		public static Settings Default
			{
			get
				{
				return defaultInstance;
				}
			}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LastOpenedFile1
			{
			get
				{
				return (string)this["LastOpenedFile1"];
				}
			set
				{
				this["LastOpenedFile1"] = value;
				}
			}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LastOpenedFile2
			{
			get
				{
				return (string)this["LastOpenedFile2"];
				}
			set
				{
				this["LastOpenedFile2"] = value;
				}
			}
		}
	}
