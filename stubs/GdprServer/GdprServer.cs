// Stand-in for the studio's EEA look-up server that the consent form asks
// (http://gamestudio.example/gdpr/eu). It listens on 127.0.0.1 only and is reached as an HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so a request line holds the whole URL. /gdpr/eu answers 1
// when the country it was started with is in the EEA or not given (unknown), else 0.
//   dotnet run --project stubs/GdprServer -- PORT [COUNTRY]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GdprServer
{
	/// <summary>
	/// The EU 27, Iceland, Liechtenstein and Norway.
	/// </summary>
	static readonly string[] Eea = { "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE", "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE", "IS", "LI", "NO" };

	static void Main(string[] args)
	{
		Start(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
		Console.WriteLine("GdprServer: listening on 127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Starts serving in the background; port 0 takes a free port, which the listener tells.
	/// </summary>
	public static TcpListener Start(int port, string country)
	{
		string answer = country == null || Array.IndexOf(Eea, country.ToUpperInvariant()) >= 0 ? "1" : "0";
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Thread thread = new Thread(delegate () { Serve(listener, answer); });
		thread.IsBackground = true;
		thread.Start();
		return listener;
	}

	static void Serve(TcpListener listener, string answer)
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = listener.AcceptTcpClient();
			}
			catch (SocketException)
			{
				return;
			}
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				string target = request.Length > 1 ? request[1] : string.Empty;
				if (target.StartsWith("http://"))
					target = new Uri(target).AbsolutePath;
				bool found = target == "/gdpr/eu";
				string body = found ? answer : "not found";
				string response = "HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body;
				byte[] bytes = Encoding.ASCII.GetBytes(response);
				stream.Write(bytes, 0, bytes.Length);
			}
		}
	}
}
