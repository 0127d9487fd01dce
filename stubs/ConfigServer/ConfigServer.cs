// Stand-in for the game's config server, which ServerDataConfigTeams and ServerDataConfigPlayers ask
// at boot for data newer than the version they hold (/2/teams?ver=N, /2/players?ver=N). A small HTTP
// listener on this machine answers from a folder of data files in the bundled files' format (File.txt
// for teams, Players.txt for players): a file whose newest "version" is at least N is sent whole;
// else, or without the file, a short reply, as the game expects when there is nothing newer. The
// game's fixed URL reaches it through the proxy the host sets (any host name on this port is served).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

public class ConfigServer
{
	public readonly int port;
	readonly string folder;
	readonly HttpListener listener = new HttpListener();

	// Starts serving the folder on a free port.
	public ConfigServer(string folder)
	{
		this.folder = folder;
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		listener.BeginGetContext(answer, null);
	}

	public void Stop() { listener.Close(); }

	void answer(IAsyncResult result)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(answer, null);
		}
		catch (Exception) { return; } // stopped
		string path = context.Request.Url.AbsolutePath;
		string file = path == "/2/teams" ? "File.txt" : path == "/2/players" ? "Players.txt" : null;
		int asked;
		int.TryParse(context.Request.QueryString["ver"], out asked);
		string body = "{\"results\":[]}";
		if (file == null) context.Response.StatusCode = 404;
		else if (File.Exists(Path.Combine(folder, file)))
		{
			string data = File.ReadAllText(Path.Combine(folder, file));
			if (version(data) >= asked) body = data;
		}
		Console.WriteLine("ConfigServer: " + path + "?ver=" + asked + " answered with " + (body.Length < 50 ? "nothing newer" : file));
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	// The newest version among the file's results.
	static int version(string data)
	{
		using (JsonDocument doc = JsonDocument.Parse(data))
			return doc.RootElement.GetProperty("results").EnumerateArray().Max(r => r.GetProperty("version").GetInt32());
	}
}
