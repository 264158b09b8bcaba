using Microsoft.Win32;

namespace PMCNTGD
{
	internal static class basRegCtrl2
	{
		//レジストリ・ルートキー
		public enum EnumRegKeyHandle
		{
			HKEY_CLASSES_ROOT,
			HKEY_CURRENT_USER,
			HKEY_LOCAL_MACHINE,
			HKEY_USERS,
		}

		//***** レジストリ値　取得 *****
		//（<hKey>\<Root><Category>\<Section> の Key の値、無ければ Default）
		public static object fncGetRegSetting(string Category, string Section, string Key, object Default, EnumRegKeyHandle hKey, string Root)
		{
			RegistryKey rkBase;
			switch (hKey)
			{
				case EnumRegKeyHandle.HKEY_CLASSES_ROOT: rkBase = Registry.ClassesRoot; break;
				case EnumRegKeyHandle.HKEY_LOCAL_MACHINE: rkBase = Registry.LocalMachine; break;
				case EnumRegKeyHandle.HKEY_USERS: rkBase = Registry.Users; break;
				default: rkBase = Registry.CurrentUser; break;
			}
			using (RegistryKey rk = rkBase.OpenSubKey(Root + Category + @"\" + Section))
			{
				if (rk == null)
					return Default;
				return rk.GetValue(Key, Default);
			}
		}
	}
}
