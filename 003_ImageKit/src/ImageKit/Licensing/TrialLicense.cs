using System;
using System.Globalization;
using Microsoft.Win32;

namespace Gartavan.ImageKit.Licensing
{
	internal sealed class TrialLicense
	{
		/// <summary>試用期間（日数）です。</summary>
		private const int trialDays = 30;
		/// <summary>初回使用日時を記録する値の名前です。</summary>
		private const string firstUseName = @"FirstUse";

		// internal static bool CheckLicense(string)
		// [コード解説]
		// ライセンスキーが製品のものか、試用期間内であるかを確認します。
		// 試用期間は、このマシンで初めて使用した日時（現在のユーザーの製品キーに一度だけ記録）から30日間です。
		//
		// [引数]
		// licenseKey	ライセンスキー
		//
		// [戻り値]
		// 使用可能な時は true
		//
		internal static bool CheckLicense(string licenseKey)
		{
			if(licenseKey != null && String.Compare(LicenseStrings.ReadSegmentAt348(), licenseKey, false) == 0)
			{
				return true;
			}
			// 現在のユーザーの製品キー (HKEY_CURRENT_USER\Software\Classes\CLSID\{...}\Control)
			using(RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + LicenseStrings.ReadSegmentAt78()))
			{
				string format = LicenseStrings.ReadSegmentAt420();
				string firstUse = rk.GetValue(firstUseName) as string;
				if(firstUse == null)
				{
					firstUse = DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
					rk.SetValue(firstUseName, firstUse);
				}
				DateTime firstUseTime;
				if(!DateTime.TryParseExact(firstUse, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out firstUseTime))
				{
					return false;
				}
				// 現在より後の初回使用日時は認めません
				return firstUseTime <= DateTime.Now && DateTime.Now <= firstUseTime.AddDays(trialDays);
			}
		}
	}
}
