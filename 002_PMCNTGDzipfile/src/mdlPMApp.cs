using PMCNTGD.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PMCNTGD
{
	internal static class mdlPMApp
	{
		private const string APP_TITLE = "PhotoManager 15.0";   //アプリケーション・タイトル（公式版）
		private const string APP_TITLE_NOVER = "PhotoManager";   //アプリケーション・タイトル（公式版：バージョン無し）
		private const string APP_FORMALTITLE = "QuickProject PhotoManager 15.0";  //アプリケーション・フォーマット型タイトル（公式版）
		private const string APP_FORMALTITLE_NOVER = "QuickProject PhotoManager"; //アプリケーション・フォーマット型タイトル（公式版：バージョン無し）
		private const string APP_APPLICATIONDATAPATH = @"QuickProject\PhotoManager15"; //アプリケーション・データ・パス（公式版）

		private static string mstrAppPath;
		private static string mstrAppTitle;
		private static string mstrAppTitleNoVer;
		private static string mstrAppFormalTitle;
		private static string mstrAppFormalTitleNoVer;

		//***** アプリケーション・パス　取得　（公式版） *****
		//
		//（外送）
		public static string AppPath
		{
			get
			{
				if (Strings.Len(mstrAppPath) == 0)
				{
					SetAppPath();
				}
				return mstrAppPath;
			}
		}
		//
		//（内制）
		private const string REG_CATEGORY = @"PhotoManager\15.0";
		private const string SECTION_COMMON = "Common";
		private const string KEY_APPPATH = "Path";

		private static void SetAppPath()
		{
			//アプリケーション・パス　設定
			mstrAppPath = Conversions.ToString(GetRegValue(SECTION_COMMON, KEY_APPPATH, MyProject.Application.Info.DirectoryPath));
			if (Strings.Right(mstrAppPath, 1) == @"\")
			{ mstrAppPath = Strings.Left(mstrAppPath, Strings.Len(mstrAppPath) - 1); }
		}

		//***** アプリケーション・データ・ファイル・パス　取得　（公式版） *****
		//
		//（外送）
		public static string AppDataPath
		{
			get
			{
				return basGetSpecialFolder.GetSpecialFolder(basGetSpecialFolder.CSIDL.CSIDL_COMMON_APPDATA) + @"\" + APP_APPLICATIONDATAPATH + @"\Data";
			}
		}
		public static string AppDataPath_Temp
		{
			get
			{
				return AppPath + @"\Data";
			}
		}
		public static string AppDataPath_UserSrdsPM
		{
			get
			{
				return AppDataPath + @"\ユーザー定義構造物集";
			}
		}

		//***** アプリケーション・タイトル　取得　（公式版） *****
		//
		//（外送）
		public static string AppTitle
		{
			get
			{
				if (Strings.Len(mstrAppTitle) == 0)
				{
					SetAppTitle();
				}
				return mstrAppTitle;
			}
		}
		//
		//（外送）
		public static string AppTitleNoVer
		{
			get
			{
				if (Strings.Len(mstrAppTitleNoVer) == 0)
				{
					SetAppTitleNoVer();
				}
				return mstrAppTitleNoVer;
			}
		}
		//
		//（外送）
		public static string AppFormalTitle
		{
			get
			{
				if (Strings.Len(mstrAppFormalTitle) == 0)
				{
					SetAppFormalTitle();
				}
				return mstrAppFormalTitle;
			}
		}
		//
		//（外送）
		public static string AppFormalTitleNoVer
		{
			get
			{
				if (Strings.Len(mstrAppFormalTitleNoVer) == 0)
				{
					SetAppFormalTitleNoVer();
				}
				return mstrAppFormalTitleNoVer;
			}
		}
		//
		//（内制）
		private const string KEY_APPTITLE = "Title";
		private const string KEY_APPTITLE_NOVER = "TitleNoVer";
		private const string KEY_APPFORMALTITLE = "FormalTitle";
		private const string KEY_APPFORMALTITLE_NOVER = "FormalTitleNoVer";

		private static void SetAppTitle()
		{
			//アプリケーション・タイトル　設定
			mstrAppTitle = Conversions.ToString(GetRegValue(SECTION_COMMON, KEY_APPTITLE, APP_TITLE));
		}
		private static void SetAppTitleNoVer()
		{
			//アプリケーション・タイトル（バージョン無し）　設定
			mstrAppTitleNoVer = Conversions.ToString(GetRegValue(SECTION_COMMON, KEY_APPTITLE_NOVER, APP_TITLE_NOVER));
		}
		private static void SetAppFormalTitle()
		{
			//アプリケーション・フォーマル・タイトル　設定
			mstrAppFormalTitle = Conversions.ToString(GetRegValue(SECTION_COMMON, KEY_APPFORMALTITLE, APP_FORMALTITLE));
		}
		private static void SetAppFormalTitleNoVer()
		{
			//アプリケーション・フォーマル・タイトル（バージョン無し）　設定
			mstrAppFormalTitleNoVer = Conversions.ToString(GetRegValue(SECTION_COMMON, KEY_APPFORMALTITLE_NOVER, APP_FORMALTITLE_NOVER));
		}
		private static object GetRegValue(string Section, string Key, object Default)
		{
			return basRegCtrl2.fncGetRegSetting(REG_CATEGORY, Section, Key, Default, basRegCtrl2.EnumRegKeyHandle.HKEY_CURRENT_USER, @"SOFTWARE\BrateTro\");
		}
	}
}
