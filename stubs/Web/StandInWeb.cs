/*
 * Stand-in for the web that BelvoLor reaches: the topsites, the search engine and the licence
 * server, none of which can be reached here. It is a small HTTP server on 127.0.0.1 that the
 * program uses as its proxy (http_proxy), answering by the host of the requested url:
 * - each topsite named in the sites file serves robots.txt, a front page that carries its script's
 *   page identifier, the join page of its script type (the rules page first for type 2) and takes
 *   registrations, recording each member under a new id;
 * - the search engine lists the topsites whose front page holds the quoted phrase and every keyword;
 * - the licence server always refuses;
 * - any other host gets 404.
 * Usage: mono StandInWeb.exe PORT SITESFILE
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInWeb
{
	/// <summary>
	/// One topsite of the sites file: host | type 1-4 | categories | captcha yes/no |
	/// robots.txt shuts out BelvoLor yes/no | words on its front page
	/// </summary>
	public class Topsite
	{
		public string Host;
		public int Type;
		public List<string> Categories = new List<string>();
		public bool Captcha;
		public bool Blocked;
		public string Words;
		public string CaptchaCode;
		public int Members;
	}

	public class Registration
	{
		public string Host;
		public int Id;
		public Dictionary<string, string> Fields;
	}

	public class Server
	{
		// Per script type: the name on its front page, its join path, and the join form's field
		// names for url, title, description, banner, username, email, password, category, captcha;
		// they agree with the tbl_TopsiteTypes rows in tsa.sql.
		private static readonly string[] Scripts = { "", "Aardvark Topsites", "evoTopsites", "PHP Topsites", "phpFaber TopSites" };
		private static readonly string[] JoinPaths = { "", "/index.php?a=join", "/index.php?register", "/index.php?page=join", "/add.php" };
		private static readonly string[][] Fields = {
			null,
			new[] { "url", "title", "description", "banner", "username", "email", "password", "category", "captcha" },
			new[] { "siteurl", "sitename", "sitedesc", "bannerurl", "login", "mail", "pass", "catid", "code" },
			new[] { "site_url", "site_title", "site_description", "site_banner", "member", "member_email", "member_password", "cat", "verify" },
			new[] { "link", "name", "descr", "banner", "user", "email", "pw", "category", "captcha_code" }
		};
		private static readonly int[] Required = { 0, 1, 4, 5, 6 };

		public const string SearchHost = "www.google.com";
		public const string LicenceHost = "vendor.example";

		public List<Topsite> Topsites = new List<Topsite>();
		public List<Registration> Registrations = new List<Registration>();
		public int Port;
		private TcpListener listener;
		private Random random = new Random();

		public Server(string sitesFile)
		{
			foreach (string line in File.ReadAllLines(sitesFile))
			{
				string[] parts = line.Split('|');
				if (line.Trim().StartsWith("#") || parts.Length < 6)
				{
					continue;
				}
				Topsite site = new Topsite();
				site.Host = parts[0].Trim().ToLower();
				site.Type = Convert.ToInt32(parts[1].Trim());
				site.Categories = parts[2].Split(',').Select(c => c.Trim()).Where(c => c != "").ToList();
				site.Captcha = parts[3].Trim() == "yes";
				site.Blocked = parts[4].Trim() == "yes";
				site.Words = parts[5].Trim();
				site.CaptchaCode = random.Next(10000, 99999).ToString();
				Topsites.Add(site);
			}
		}

		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread accept = new Thread(Accept);
			accept.IsBackground = true;
			accept.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		private void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(state => Serve(client));
			}
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				MemoryStream head = new MemoryStream();
				while (!head.ToArray().Reverse().Take(4).SequenceEqual(new byte[] { 10, 13, 10, 13 }))
				{
					int b = stream.ReadByte();
					if (b < 0)
					{
						return;
					}
					head.WriteByte((byte)b);
				}
				string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				string[] request = lines[0].Split(' ');
				Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (string line in lines.Skip(1))
				{
					int colon = line.IndexOf(':');
					headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
				}
				if (headers.ContainsKey("Expect"))
				{
					stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
				}
				byte[] body = new byte[headers.ContainsKey("Content-Length") ? Convert.ToInt32(headers["Content-Length"]) : 0];
				for (int read = 0; read < body.Length; )
				{
					read += stream.Read(body, read, body.Length - read);
				}

				// A proxy request names the whole url; a direct one names the host in its header.
				string target = request[1];
				string host = headers.ContainsKey("Host") ? headers["Host"] : "";
				if (target.StartsWith("http://"))
				{
					target = target.Substring(7);
					int slash = target.IndexOf('/');
					host = slash < 0 ? target : target.Substring(0, slash);
					target = slash < 0 ? "/" : target.Substring(slash);
				}
				host = host.Split(':')[0].ToLower();
				while (target.Contains("//"))
				{
					target = target.Replace("//", "/");
				}

				string page = Answer(request[0], host, target, Encoding.UTF8.GetString(body));
				byte[] content = Encoding.UTF8.GetBytes(page ?? "Not found");
				string status = page == null ? "404 Not Found" : "200 OK";
				byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n");
				stream.Write(reply, 0, reply.Length);
				stream.Write(content, 0, content.Length);
			}
		}

		/// <summary>
		/// The page for one request, or null for 404.
		/// </summary>
		public string Answer(string method, string host, string target, string body)
		{
			if (host == LicenceHost && target.StartsWith("/license.aspx"))
			{
				return "1";
			}
			if (host == SearchHost && target.StartsWith("/search"))
			{
				return Search(Form(target.Substring(target.IndexOf('?') + 1))["q"]);
			}
			Topsite site = Topsites.FirstOrDefault(t => t.Host == host);
			if (site == null)
			{
				return null;
			}
			if (target == "/robots.txt")
			{
				return site.Blocked ? "User-agent: BelvoLor\nDisallow: /\n" : "User-agent: *\nDisallow:\n";
			}
			if (target == "/" || target == "/index.php")
			{
				return "<html><head><title>" + site.Host + "</title></head><body><h1>" + site.Host + "</h1><p>" + site.Words + "</p><p>Powered by " + Scripts[site.Type] + "</p></body></html>";
			}
			if (site.Type < 1 || site.Type > 4 || target != JoinPaths[site.Type])
			{
				return null;
			}
			Dictionary<string, string> form = Form(body);
			if (method == "GET" && site.Type == 2)
			{
				return "<html><body><p>evoTopsites</p><!-- RULES --><p>Rules: one site per member.</p><form method=\"post\"><input type=\"submit\" name=\"iagree\" value=\"I Agree\"></form></body></html>";
			}
			if (method == "GET" || form.ContainsKey("iagree"))
			{
				return JoinForm(site);
			}
			return Register(site, form);
		}

		private string JoinForm(Topsite site)
		{
			string[] names = Fields[site.Type];
			StringBuilder page = new StringBuilder("<html><body><form method=\"post\" action=\"" + JoinPaths[site.Type].Substring(1) + "\">\n");
			foreach (int field in new[] { 0, 1, 2, 3, 4, 5, 6 })
			{
				page.Append(names[field] + " <input type=\"text\" name=\"" + names[field] + "\"><br>\n");
			}
			if (site.Categories.Count > 0)
			{
				// The category select in the markup that TopsiteStatus cuts for each type.
				string[] selects = { "", "<select name=\"category\">", "<select name=\"catid\" >", "<select name=\"cat\">", "<select name=category>" };
				page.Append(selects[site.Type]);
				for (int i = 0; i < site.Categories.Count; i++)
				{
					string option = site.Type == 1 ? "<option>" : site.Type == 4 ? "<option value=" + (i + 1) + ">" : "<option value=\"" + (i + 1) + "\">";
					page.Append(option + site.Categories[i] + "</option>" + (site.Type == 4 ? "<BR>" : "") + "\n");
				}
				page.Append("</select><br>\n");
			}
			if (site.Captcha)
			{
				page.Append("<img src=\"captcha.php?code=" + site.CaptchaCode + "\"> <input type=\"text\" name=\"" + names[8] + "\"><br>\n");
			}
			return page.Append("<input type=\"submit\" value=\"Join\"></form></body></html>").ToString();
		}

		private string Register(Topsite site, Dictionary<string, string> form)
		{
			string[] names = Fields[site.Type];
			List<string> missing = Required.Select(i => names[i]).Where(name => !form.ContainsKey(name) || form[name] == "").ToList();
			if (missing.Count > 0)
			{
				return "<html><body><p>Registration refused: please fill in " + string.Join(", ", missing) + ".</p></body></html>";
			}
			if (site.Captcha && (!form.ContainsKey(names[8]) || form[names[8]] != site.CaptchaCode))
			{
				return "<html><body><p>Registration refused: the code from the image is wrong.</p></body></html>";
			}
			Registration member = new Registration();
			lock (Registrations)
			{
				member.Id = ++site.Members;
				member.Host = site.Host;
				member.Fields = form;
				Registrations.Add(member);
			}
			Console.WriteLine("Registered member " + member.Id + " at " + site.Host + ": " + form[names[4]] + " (" + form[names[0]] + ")" + (form.ContainsKey(names[7]) ? " in category " + form[names[7]] : ""));
			string[] stats = { "", "index.php?a=stats&u=" + form[names[4]], "index.php?a=stats&u=" + form[names[4]], "index.php?page=stats&id=" + member.Id, "stats.php?site=" + member.Id };
			return "<html><body><p>Thank you for joining, " + form[names[4]] + ". Your member id is " + member.Id + ".</p><p><a href=\"" + stats[site.Type] + "\">Your stats</a></p></body></html>";
		}

		/// <summary>
		/// A results page in the layout the program cuts: the hits follow "seconds" and
		/// &lt;div&gt;&lt;p class=g&gt;, one &lt;/table&gt;-closed block each, up to the last
		/// "Similar Pages".
		/// </summary>
		private string Search(string query)
		{
			string phrase = query.Contains("\"") ? query.Split('"')[1].ToLower() : "";
			string[] keywords = (query.Contains("\"") ? query.Split('"')[2] : query).ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			List<Topsite> hits = Topsites.Where(t =>
			{
				string front = Answer("GET", t.Host, "/", "").ToLower();
				return front.Contains(phrase) && keywords.All(front.Contains);
			}).ToList();
			StringBuilder page = new StringBuilder("<html><body><p>" + hits.Count + " results (0.01 seconds)</p>");
			if (hits.Count > 0)
			{
				page.Append("<div><p class=g>");
				page.Append(string.Join("</table>", hits.Select(t => "<table><tr><td><a href=\"http://" + t.Host + "/\">" + t.Host + "</a> <a href=\"/search?q=related:" + t.Host + "\">Similar Pages</a></td></tr>")));
				page.Append("</table></div>");
			}
			return page.Append("</body></html>").ToString();
		}

		private static Dictionary<string, string> Form(string text)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split(new[] { '=' }, 2);
				form[Decode(parts[0])] = parts.Length > 1 ? Decode(parts[1]) : "";
			}
			return form;
		}

		private static string Decode(string text)
		{
			return Uri.UnescapeDataString(text.Replace('+', ' '));
		}

		public static void Main(string[] args)
		{
			Server server = new Server(args[1]);
			server.Start(Convert.ToInt32(args[0]));
			Console.WriteLine("Stand-in web listening on 127.0.0.1:" + server.Port + " with " + server.Topsites.Count + " topsites");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
