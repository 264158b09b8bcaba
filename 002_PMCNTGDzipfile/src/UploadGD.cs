using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.Util.Store;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic;

namespace PMCNTGD
{
	internal static class mdlUploadKojiInfo
	{
		public static bool UploadGoogleDrive(string sltFileName, string ParentId = "")
		{
			if (Information.IsNothing(mdlAppCommon.service))
				return false;
			//GoogleDriveへのアップロード
			if (sltFileName.Length > 0)
			{
				string mimeType = mdlAppCommon.GetMimeType(sltFileName);
				try
				{
					var fileMetadata = new Google.Apis.Drive.v3.Data.File();
					fileMetadata.Name = Path.GetFileName(sltFileName);
					fileMetadata.Description = "PM15アップロード";
					fileMetadata.MimeType = mimeType;
					if (ParentId.Length > 0)
						fileMetadata.Parents = new List<string> { ParentId };

					using (var stream = new FileStream(sltFileName, FileMode.Open, FileAccess.Read))
					{
						var request = mdlAppCommon.service.Files.Create(fileMetadata, stream, mimeType);
						if (request.Upload().Status != UploadStatus.Completed)
							return false;
					}
					return true;
				}
				catch (System.Exception)
				{
				}
			}
			return false;
		}

		public static bool UpDateGoogleDrive(string sltFileName, string id)
		{
			if (Information.IsNothing(mdlAppCommon.service))
				return false;
			//GoogleDriveへのアップロード
			if (sltFileName.Length > 0)
			{
				string mimeType = mdlAppCommon.GetMimeType(sltFileName);
				try
				{
					var fileMetadata = new Google.Apis.Drive.v3.Data.File();
					fileMetadata.Name = Path.GetFileName(sltFileName);
					fileMetadata.Description = "PM15アップロード";
					fileMetadata.MimeType = mimeType;
					using (var stream = new FileStream(sltFileName, FileMode.Open, FileAccess.Read))
					{
						var request = mdlAppCommon.service.Files.Update(fileMetadata, id, stream, mimeType);
						if (request.Upload().Status != UploadStatus.Completed)
							return false;
					}
					return true;
				}
				catch (System.Exception)
				{
				}
			}
			return false;
		}
	}
}
