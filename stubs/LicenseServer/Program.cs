// Stand-in for the licence server, which is the maker's and can't be had here. It listens on
// 127.0.0.1, port 11024, reads each request as the client writes it and refuses it: it holds no
// sold codes, so it never answers a state, an activation, a lock or a return.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using License;

namespace LicenseServer
{
	public class Program
	{
		public static void Main(string[] args)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 11024);
			listener.Start();
			Console.WriteLine("Licence server stand-in on 127.0.0.1:11024, refusing every request");
			Serve(listener);
		}

		// Serves the started listener until it is stopped.
		public static void Serve(TcpListener listener)
		{
			while (true)
			{
				TcpClient connection;
				try
				{
					connection = listener.AcceptTcpClient();
				}
				catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
				{
					return;
				}
				using (connection)
				{
					try
					{
						string request = new BinaryReader(connection.GetStream()).ReadString();
						Exception refusal = new CodeUnknownError();
						if (OperationRequestFactory.Create(request) is NullRequest)
							refusal = new UnhandeledRequest();
						Console.WriteLine(request + " -> " + refusal.GetType().Name);
						new BinaryWriter(connection.GetStream()).Write(new ErrorResponse(refusal).ToString());
					}
					catch (IOException ex)
					{
						Console.WriteLine("connection lost: " + ex.Message);
					}
				}
			}
		}
	}
}
