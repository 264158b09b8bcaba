// Stand-in for the Google Drive v3 client library and the Drive server it talks to.
// The "drive" is a folder of this machine: the environment variable DRIVE_STANDIN_DIR, else
// <local application data>/DriveStandIn. Each file is stored as <id> (content) and <id>.json (metadata).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Apis.Services;
using Newtonsoft.Json;

namespace Google.Apis.Drive.v3
{
	public class DriveService
	{
		public static class Scope
		{
			public const string Drive = "https://www.googleapis.com/auth/drive";
		}

		public DriveService(BaseClientService.Initializer initializer)
		{
			Files = new FilesResource(Folder);
		}

		public FilesResource Files { get; private set; }

		/// <summary>The folder that holds the stand-in's files.</summary>
		public static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("DRIVE_STANDIN_DIR");
				return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DriveStandIn") : dir;
			}
		}
	}

	public class FilesResource
	{
		readonly string folder;

		internal FilesResource(string folder)
		{
			this.folder = folder;
		}

		public CreateMediaUpload Create(Data.File body, Stream stream, string contentType)
		{
			return new CreateMediaUpload(this, body, null, stream, contentType);
		}

		public UpdateMediaUpload Update(Data.File body, string fileId, Stream stream, string contentType)
		{
			return new UpdateMediaUpload(this, body, fileId, stream, contentType);
		}

		public ListRequest List()
		{
			return new ListRequest(this);
		}

		public GetRequest Get(string fileId)
		{
			return new GetRequest(this, fileId);
		}

		string MetaPath(string id) { return Path.Combine(folder, id + ".json"); }

		Data.File Read(string id)
		{
			if (!System.IO.File.Exists(MetaPath(id)))
				throw new FileNotFoundException("File not found: " + id);
			return JsonConvert.DeserializeObject<Data.File>(System.IO.File.ReadAllText(MetaPath(id)));
		}

		Data.File Store(Data.File body, string id, Stream stream, string contentType)
		{
			Directory.CreateDirectory(folder);
			Data.File meta = id == null ? new Data.File { Id = Guid.NewGuid().ToString("N"), Parents = body.Parents } : Read(id);
			meta.Name = body.Name ?? meta.Name;
			meta.Description = body.Description ?? meta.Description;
			meta.MimeType = body.MimeType ?? contentType;
			using (FileStream output = System.IO.File.Create(Path.Combine(folder, meta.Id)))
				stream.CopyTo(output);
			meta.ModifiedTimeDateTimeOffset = DateTimeOffset.Now;
			System.IO.File.WriteAllText(MetaPath(meta.Id), JsonConvert.SerializeObject(meta));
			return meta;
		}

		IEnumerable<Data.File> All()
		{
			if (!Directory.Exists(folder))
				return Enumerable.Empty<Data.File>();
			return Directory.GetFiles(folder, "*.json").Select(p => Read(Path.GetFileNameWithoutExtension(p)));
		}

		/// <summary>Evaluates a query of clauses joined by "and": name = '…', mimeType = '…', '…' in parents, trashed = false.</summary>
		static Func<Data.File, bool> Clause(string clause)
		{
			string c = clause.Trim();
			string[] eq = c.Split(new[] { '=' }, 2);
			if (eq.Length == 2)
			{
				string field = eq[0].Trim(), value = eq[1].Trim();
				if (field == "trashed" && value == "false")
					return f => true;
				string text = Quoted(value);
				if (field == "name")
					return f => f.Name == text;
				if (field == "mimeType")
					return f => f.MimeType == text;
			}
			if (c.EndsWith(" in parents"))
			{
				string parent = Quoted(c.Substring(0, c.Length - " in parents".Length).Trim());
				return f => f.Parents != null && f.Parents.Contains(parent);
			}
			throw new ArgumentException("Invalid Value: q (" + clause + ")");
		}

		static string Quoted(string value)
		{
			if (value.Length < 2 || value[0] != '\'' || value[value.Length - 1] != '\'')
				throw new ArgumentException("Invalid Value: q (" + value + ")");
			return value.Substring(1, value.Length - 2).Replace("\\'", "'");
		}

		public abstract class MediaUpload
		{
			readonly FilesResource owner;
			readonly Data.File body;
			readonly string fileId;
			readonly Stream stream;
			readonly string contentType;

			internal MediaUpload(FilesResource owner, Data.File body, string fileId, Stream stream, string contentType)
			{
				this.owner = owner;
				this.body = body;
				this.fileId = fileId;
				this.stream = stream;
				this.contentType = contentType;
			}

			public Data.File ResponseBody { get; private set; }

			public void Upload()
			{
				ResponseBody = owner.Store(body, fileId, stream, contentType);
			}
		}

		public class CreateMediaUpload : MediaUpload
		{
			internal CreateMediaUpload(FilesResource owner, Data.File body, string fileId, Stream stream, string contentType)
				: base(owner, body, fileId, stream, contentType) { }
		}

		public class UpdateMediaUpload : MediaUpload
		{
			internal UpdateMediaUpload(FilesResource owner, Data.File body, string fileId, Stream stream, string contentType)
				: base(owner, body, fileId, stream, contentType) { }
		}

		public class ListRequest
		{
			readonly FilesResource owner;

			internal ListRequest(FilesResource owner)
			{
				this.owner = owner;
			}

			public string Q { get; set; }

			public Data.FileList Execute()
			{
				IEnumerable<Data.File> files = owner.All();
				if (!string.IsNullOrEmpty(Q))
				{
					foreach (string clause in Q.Split(new[] { " and " }, StringSplitOptions.None))
						files = files.Where(Clause(clause));
				}
				return new Data.FileList { Files = files.OrderBy(f => f.Name).ToList() };
			}
		}

		public class GetRequest
		{
			readonly FilesResource owner;
			readonly string fileId;

			internal GetRequest(FilesResource owner, string fileId)
			{
				this.owner = owner;
				this.fileId = fileId;
			}

			public void Download(Stream stream)
			{
				Data.File meta = owner.Read(fileId);
				using (FileStream input = System.IO.File.OpenRead(Path.Combine(owner.folder, meta.Id)))
					input.CopyTo(stream);
			}
		}
	}
}

namespace Google.Apis.Drive.v3.Data
{
	public class File
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string MimeType { get; set; }
		public IList<string> Parents { get; set; }
		public DateTimeOffset? ModifiedTimeDateTimeOffset { get; set; }
	}

	public class FileList
	{
		public IList<File> Files { get; set; }
	}
}
