using System.IO;
using System.Reflection;

namespace PMCNTGD.My
{
	// VB の My.Application.Info に相当
	internal static class MyProject
	{
		internal static readonly MyApplication Application = new MyApplication();

		internal sealed class MyApplication
		{
			internal readonly AssemblyInfo Info = new AssemblyInfo();
		}

		internal sealed class AssemblyInfo
		{
			//実行ファイルのあるフォルダ
			internal string DirectoryPath
			{
				get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
			}
		}
	}
}
