using System;

namespace PMCNTGD
{
	internal static class basGetSpecialFolder
	{
		//特殊フォルダの CSIDL
		public enum CSIDL
		{
			CSIDL_COMMON_APPDATA = 0x23,
		}

		//***** 特殊フォルダのパス　取得 *****
		public static string GetSpecialFolder(CSIDL nFolder)
		{
			//Environment.SpecialFolder の値は CSIDL と同じ
			return Environment.GetFolderPath((Environment.SpecialFolder)nFolder);
		}
	}
}
