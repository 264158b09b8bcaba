/*
 * Decides which license a component gets. At run time every type is licensed with no check. At
 * design time the type's GUID must be a value name under a subkey of HKEY_CLASSES_ROOT, and its
 * data must exactly match an expected text. A failed design-time check throws LicenseException
 * with a culture-dependent message when exceptions are allowed, and otherwise returns null; other
 * usage modes also get null.
 */
using System;
using System.Security.Permissions;
using System.Globalization;
using System.ComponentModel;
using Microsoft.Win32;
using Gartavan.ImageKit.Licensing;

namespace Gartavan.ImageKit.Win
{
	internal class RegistryLicenseProvider : LicenseProvider
	{
		/// <summary>レジストリにライセンスキーが登録されている場所です。</summary>
		private const string registryPath = @"CLSID\{250FB6AB-48F2-4F64-8CB1-EA0966D03CA8}\Control";
		/// <summary>レジストリにライセンスキーが登録されている場所のキーです。</summary>
		private const string registryKey = @"Installed";

		private string exceptionMessage;

		// public RegistryLicenseProvider()
		// [コード解説]
		// インスタンスを生成します。
		//
		public RegistryLicenseProvider()
		{
			// The first eight characters of the culture's English name, upper-cased, are compared
			// with an 8-character (16-byte) segment to pick one of two messages, fixed once per
			// provider instance.
			string cultureName = CultureInfo.CurrentCulture.EnglishName;
			cultureName = cultureName.Substring(0, 8);
			cultureName = cultureName.ToUpper();
			if(cultureName.CompareTo(LicenseStrings.ReadSegmentAt4()) == 0){
				exceptionMessage = LicenseStrings.ReadSegmentAt20();
			}else{
				exceptionMessage = LicenseStrings.ReadSegmentAt228();
			}
		}

		// public override System.ComponentModel.License GetLicense(LicenseContext, Type, Object, Boolean)
		// [コード解説]
		// ライセンスを取得します。
		//
		// [引数]
		// context	呼び出し元を指示するコンテキスト
		// type		ライセンスオブジェクト
		// instance	オブジェクト
		// allowExceptions	例外処理・メッセージ
		//
		// [戻り値]
		// ライセンスオブジェクト
		// ex	例外処理・メッセージ
		//
		public override License GetLicense(LicenseContext context, Type type, Object instance, Boolean allowExceptions)
		{
			// 使用モードを確認
			if(context.UsageMode == LicenseUsageMode.Runtime)	// ランタイムの時
			{
				// ライセンスを有効として返す
				return new RuntimeLicense(type);
			}
			else
			{
				if(context.UsageMode == LicenseUsageMode.Designtime)	// デザインモードの時
				{
					// サブキー配下からライセンスキーを取得
					RegistryKey rk = Registry.ClassesRoot;
					RegistryKey rk2 = rk.OpenSubKey(LicenseStrings.ReadSegmentAt78());
					if(rk2 != null)
					{
						// GetValue gives null when no value has this GUID as its name, which leads
						// to the failure path below.
						string fileKey = (string)rk2.GetValue(type.GUID.ToString());
						if(fileKey != null)
						{
							// The comparison is case-sensitive, since ignoreCase is false.
							if(String.Compare(LicenseStrings.ReadSegmentAt348(), fileKey, false) == 0)
							{
								// ライセンスを有効として返す
								return new DesigntimeLicense(type);
							}
						}
					}
					// ライセンスを無効として返す
					if(allowExceptions)
					{
						// 例外処理
						throw new LicenseException(type, instance,
							exceptionMessage);
					}
					return null;
				}
				else
				{
					// ライセンスを無効として返す
					return null;
				}
			}
		}
	}
}
