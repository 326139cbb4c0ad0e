// Replacement of the promo content server (content.example), not its code: an HTTP server on
// 127.0.0.1 that answers a GET with the file under content/ that the request's path names (the
// query ignored), 404 otherwise. The game reaches it through http_proxy. See README.md.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class ContentServer
{
	public static void Main(string[] args)
	{
		int port = Start(args.Length > 0 ? int.Parse(args[0]) : 8765, Path.Combine(AppContext.BaseDirectory, "content"));
		Console.WriteLine("content server on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Serves the folder in the background; port 0 takes a free one. Returns the port.</summary>
	public static int Start(int port, string folder)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() => {
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => Answer(client, folder)) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	/// <summary>Takes origin-form (/name) and proxy-form (http://host/name) request lines.</summary>
	static void Answer(TcpClient client, string folder)
	{
		using (client) {
			NetworkStream stream = client.GetStream();
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) {
			}
			string target = request.Length == 3 ? request[1].Split('?')[0] : "";
			if (target.StartsWith("http://"))
				target = new Uri(target).AbsolutePath;
			string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(target.TrimStart('/'))));
			bool found = request[0] == "GET" && file.StartsWith(Path.GetFullPath(folder) + Path.DirectorySeparatorChar) && File.Exists(file);
			byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
			stream.Write(Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
			stream.Write(body);
		}
	}
}
