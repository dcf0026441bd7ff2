using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh with its own settings file, as a first launch.</summary>
public abstract class Play : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	protected string printed = "";

	protected Play() { Boot(); }

	protected void Boot()
	{
		Host.Boot(prefs);
		printed = "";
	}

	/// <summary>Types the commands, one a line, into the example; answers what they printed.</summary>
	protected string Type(params string[] lines)
	{
		string said = string.Concat(lines.Select(Host.Command));
		printed += said;
		return said;
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>Points http_proxy at a server on 127.0.0.1 that answers every request with 200, or, when down, at a closed port.</summary>
	protected static void Online(bool up)
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		if (!up) { listener.Stop(); return; }
		Task.Run(async () =>
		{
			while (true)
			{
				using TcpClient client = await listener.AcceptTcpClientAsync();
				NetworkStream stream = client.GetStream();
				await stream.ReadAsync(new byte[4096]);
				await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
			}
		});
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("http_proxy", null);
		File.Delete(prefs);
	}
}
