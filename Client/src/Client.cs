/*
 * Base for the license clients: holds the server address, taken from LICENSE_SERVER_IP or a fixed
 * default, and one TCP connection that subclasses open and close around each request.
 */
using System;
using System.Net.Sockets;
using License;


namespace Client
{
	public class Client
	{
		private string _serverIp;
		private Int32 _port;

		protected TcpClient _connection;

		protected Client()
		{
			_serverIp = Environment.GetEnvironmentVariable("LICENSE_SERVER_IP") ?? "203.0.113.49";
			_port = 11024;
		}

		protected void connect()
		{
			_connection = new TcpClient(_serverIp, _port);
		}
		
		protected void disconnect() 
		{
			if (_connection != null)
			{
				_connection.Close();	
			}				
		}
	}
}
