using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using PMCNTGD.My;

namespace PMCNTGD
{
	internal static class mdlAppCommon
	{
		//GoogleDriveサービス（サインインするまでは Nothing）
		public static DriveService service = null;

		//クライアント・シークレット（実行ファイルと同じフォルダ）
		private const string CREDENTIALS_FILE = "credentials.json";
		//トークンの保存先（ユーザーのアプリケーション・データ）
		private const string TOKEN_FOLDER = "PMCNTGD_zipfile";

		//***** GoogleDriveへのサインイン（一度だけ） *****
		public static void ConnectGoogleDrive()
		{
			if (service != null)
				return;
			try
			{
				UserCredential credential;
				using (var stream = new FileStream(Path.Combine(MyProject.Application.Info.DirectoryPath, CREDENTIALS_FILE), FileMode.Open, FileAccess.Read))
				{
					credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
						GoogleClientSecrets.FromStream(stream).Secrets,
						new[] { DriveService.Scope.Drive },
						"user",
						CancellationToken.None,
						new FileDataStore(TOKEN_FOLDER)).Result;
				}
				var initializer = new BaseClientService.Initializer
				{
					HttpClientInitializer = credential,
					ApplicationName = mdlPMApp.AppTitle,
				};
				// 設定ファイルの DriveBaseUri があれば GoogleDrive サーバーを置き換える
				if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["DriveBaseUri"]))
					initializer.BaseUri = System.Configuration.ConfigurationManager.AppSettings["DriveBaseUri"];
				service = new DriveService(initializer);
			}
			catch (Exception)
			{
				service = null;
			}
		}

		//***** GoogleDrive上のファイル一覧（サインインしていなければ空） *****
		public static IList<Google.Apis.Drive.v3.Data.File> GetDriveFiles(string q)
		{
			if (service == null)
				return new List<Google.Apis.Drive.v3.Data.File>();
			var request = service.Files.List();
			request.Q = q + " and trashed = false";
			request.Fields = "files(id, name, modifiedTime)";
			return request.Execute().Files;
		}

		//***** ファイルの MIME タイプ（拡張子から） *****
		public static string GetMimeType(string fileName)
		{
			return System.Web.MimeMapping.GetMimeMapping(fileName);
		}
	}
}
