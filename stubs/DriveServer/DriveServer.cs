// Stand-in for the Google Drive v3 server (www.googleapis.com), which can't be reached from here.
// It answers only what the real Google.Apis.Drive.v3 client sends for PMCNTGD_zipfile's calls:
//   GET   drive/v3/files?q=…&fields=…               the list (without fields: kind, id, name and mimeType, as Drive does)
//   POST  upload/drive/v3/files?uploadType=resumable       a resumable create  } metadata as JSON, maybe gzip-compressed;
//   PATCH upload/drive/v3/files/<id>?uploadType=resumable  a resumable update  } the content is then PUT to the Location
//   GET   drive/v3/files/<id>?alt=media             the download
// and 404 for an unknown id. The "drive" is a folder of this machine: DRIVE_STANDIN_DIR, else
// <local application data>/DriveStandIn; each file is kept as <id> (content) and <id>.json (metadata).
// Start: DriveServer.exe [address], by default http://127.0.0.1:8766/ (then DriveBaseUri = http://127.0.0.1:8766/drive/v3/).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DriveServer
{
	public sealed class DriveServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly string folder;
		//アップロード中のセッション（upload_id → メタデータ、更新なら "id" を持つ）
		readonly Dictionary<string, JObject> sessions = new Dictionary<string, JObject>();

		public DriveServer(string address, string folder)
		{
			this.folder = folder;
			Directory.CreateDirectory(folder);
			listener.Prefixes.Add(address);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public static void Main(string[] args)
		{
			string dir = Environment.GetEnvironmentVariable("DRIVE_STANDIN_DIR");
			if (string.IsNullOrEmpty(dir))
				dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DriveStandIn");
			string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8766/";
			new DriveServer(address, dir);
			Console.WriteLine("Drive stand-in on " + address + " for " + dir);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Dispose()
		{
			listener.Close();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch { return; }
				HttpListenerRequest req = c.Request;
				Console.WriteLine(req.HttpMethod + " " + req.Url.PathAndQuery);
				string path = req.Url.AbsolutePath;
				string id = path.Substring(path.LastIndexOf('/') + 1);
				try
				{
					if (req.HttpMethod == "GET" && path.EndsWith("/drive/v3/files"))
						List(c, req.QueryString["q"], req.QueryString["fields"]);
					else if (req.HttpMethod == "GET" && path.Contains("/drive/v3/files/") && req.QueryString["alt"] == "media")
						Download(c, id);
					else if (req.HttpMethod == "POST" && path.EndsWith("/upload/drive/v3/files"))
						Begin(c, new JObject());
					else if (req.HttpMethod == "PATCH" && path.Contains("/upload/drive/v3/files/"))
						Begin(c, Read(id));
					else if (req.HttpMethod == "PUT" && req.QueryString["upload_id"] != null && sessions.ContainsKey(req.QueryString["upload_id"]))
						Put(c, req.QueryString["upload_id"]);
					else
						Error(c, 404, "Not Found");
				}
				catch (FileNotFoundException)
				{
					Error(c, 404, "File not found: " + id + ".");
				}
				catch (ArgumentException ex)
				{
					Error(c, 400, ex.Message);
				}
				c.Response.Close();
			}
		}

		string MetaPath(string id) { return Path.Combine(folder, id + ".json"); }

		JObject Read(string id)
		{
			if (!File.Exists(MetaPath(id)))
				throw new FileNotFoundException(id);
			return JsonConvert.DeserializeObject<JObject>(File.ReadAllText(MetaPath(id)), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
		}

		//***** 一覧：q の条件（and でつないだもの）に合うファイル、fields の files(...) の項目だけ *****
		void List(HttpListenerContext c, string q, string fields)
		{
			IEnumerable<JObject> files = Directory.GetFiles(folder, "*.json").Select(p => Read(Path.GetFileNameWithoutExtension(p)));
			if (!string.IsNullOrEmpty(q))
			{
				foreach (string clause in q.Split(new[] { " and " }, StringSplitOptions.None))
					files = files.Where(Clause(clause));
			}
			string[] keys = DefaultFields;
			Match m = Regex.Match(fields ?? "", @"files\(([^)]*)\)");
			if (m.Success)
				keys = m.Groups[1].Value.Split(',').Select(k => k.Trim()).ToArray();
			var list = new JObject();
			if (fields == null)
				list["kind"] = "drive#fileList";
			list["files"] = new JArray(files.OrderBy(f => (string)f["name"]).Select(f => Pick(f, keys)));
			Json(c, 200, list);
		}

		//Drive が fields の指定なしに返す項目
		static readonly string[] DefaultFields = { "kind", "id", "name", "mimeType" };

		static JObject Pick(JObject file, string[] keys)
		{
			return new JObject(file.Properties().Where(p => keys.Contains(p.Name) || keys.Contains("*")));
		}

		//***** q の一つの条件：name = '…', mimeType = '…', '…' in parents, trashed = false *****
		static Func<JObject, bool> Clause(string clause)
		{
			string c = clause.Trim();
			string[] eq = c.Split(new[] { '=' }, 2);
			if (eq.Length == 2)
			{
				string field = eq[0].Trim(), value = eq[1].Trim();
				if (field == "trashed" && value == "false")
					return f => true;
				if (field == "name" || field == "mimeType")
				{
					string text = Quoted(value);
					return f => (string)f[field] == text;
				}
			}
			if (c.EndsWith(" in parents"))
			{
				string parent = Quoted(c.Substring(0, c.Length - " in parents".Length).Trim());
				return f => f["parents"] != null && f["parents"].Values<string>().Contains(parent);
			}
			throw new ArgumentException("Invalid Value: q (" + clause + ")");
		}

		static string Quoted(string value)
		{
			if (value.Length < 2 || value[0] != '\'' || value[value.Length - 1] != '\'')
				throw new ArgumentException("Invalid Value: q (" + value + ")");
			return value.Substring(1, value.Length - 2).Replace("\\'", "'");
		}

		void Download(HttpListenerContext c, string id)
		{
			JObject meta = Read(id);
			c.Response.ContentType = (string)meta["mimeType"];
			using (FileStream input = File.OpenRead(Path.Combine(folder, id)))
			{
				c.Response.ContentLength64 = input.Length;
				input.CopyTo(c.Response.OutputStream);
			}
		}

		//***** 再開可能アップロードの開始：メタデータ（gzip のことも）を受け、内容の送り先を Location で返す *****
		void Begin(HttpListenerContext c, JObject meta)
		{
			Stream body = c.Request.InputStream;
			if (c.Request.Headers["Content-Encoding"] == "gzip")
				body = new GZipStream(body, CompressionMode.Decompress);
			string text = new StreamReader(body, Encoding.UTF8).ReadToEnd();
			if (text.Length > 0)
				meta.Merge(JObject.Parse(text));
			if (meta["mimeType"] == null)
				meta["mimeType"] = c.Request.Headers["X-Upload-Content-Type"] ?? "application/octet-stream";
			string uploadId = Guid.NewGuid().ToString("N");
			sessions[uploadId] = meta;
			c.Response.AddHeader("Location", c.Request.Url.GetLeftPart(UriPartial.Path) + "?uploadType=resumable&upload_id=" + uploadId);
		}

		//***** 内容の一部（Content-Range: bytes first-last/total）：揃えばファイルを置き換えて 200、まだなら 308 *****
		void Put(HttpListenerContext c, string uploadId)
		{
			JObject meta = sessions[uploadId];
			string part = Path.Combine(folder, uploadId + ".part");
			Match m = Regex.Match(c.Request.Headers["Content-Range"] ?? "", @"bytes (?:(\d+)-\d+|\*)/(\d+|\*)");
			using (FileStream output = new FileStream(part, FileMode.OpenOrCreate))
			{
				if (m.Groups[1].Success)
				{
					output.Position = long.Parse(m.Groups[1].Value);
					c.Request.InputStream.CopyTo(output);
					output.SetLength(output.Position);
				}
				if (!m.Success || m.Groups[2].Value != output.Length.ToString())
				{
					c.Response.StatusCode = 308;
					c.Response.StatusDescription = "Resume Incomplete";
					if (output.Length > 0)
						c.Response.AddHeader("Range", "bytes=0-" + (output.Length - 1));
					return;
				}
			}
			sessions.Remove(uploadId);
			if (meta["id"] == null)
				meta["id"] = Guid.NewGuid().ToString("N");
			meta["kind"] = "drive#file";
			meta["modifiedTime"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
			string id = (string)meta["id"];
			File.Copy(part, Path.Combine(folder, id), true);
			File.Delete(part);
			File.WriteAllText(MetaPath(id), meta.ToString(Formatting.None));
			Json(c, 200, Pick(meta, DefaultFields));
		}

		static void Error(HttpListenerContext c, int code, string message)
		{
			Json(c, code, JObject.FromObject(new { error = new { code, message, errors = new[] { new { domain = "global", reason = code == 404 ? "notFound" : "invalid", message } } } }));
		}

		static void Json(HttpListenerContext c, int code, JObject body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
			c.Response.StatusCode = code;
			c.Response.ContentType = "application/json; charset=UTF-8";
			c.Response.ContentLength64 = bytes.Length;
			c.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}
	}
}
