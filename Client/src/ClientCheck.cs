/*
 * Asks the license server for the state of a code over a fresh connection and returns it as a
 * CheckResponse; socket failures become an error inside the response rather than an exception.
 */
using System;
using System.IO;
using System.Net.Sockets;
using License;

namespace Client
{
	public class ClientCheck : Client
	{
		public ClientCheck()
		{	
		}
		
		public CheckResponse Run(CheckRequest cr)
		{
			try
			{
				connect();
				return askForState(cr);
			}
			
			// произошла ошибка сервера
			catch (System.Net.Sockets.SocketException ex)
			{
				CheckResponse cResp = new CheckResponse();
				
				// Timeouts and refusals map to their own error types; any other socket code is
				// wrapped in a generic Exception that carries the numeric code.
				switch (ex.ErrorCode)
				{
				case (int)SocketError.TimedOut:
					cResp.es = new ConectionTimeOutError();					
					break;
				case (int)SocketError.ConnectionRefused:
					cResp.es = new ConectionError();					
					break;
				default:
					cResp.es = new Exception("ConectionError: " + ex.ErrorCode.ToString());
					break;
				}
				
				return cResp;
			}
			
			// клиент отработал.
			finally
			{
				disconnect();
			}
		}
		
		// Пытаемся проверить лицензию
		private CheckResponse askForState(CheckRequest cr)
		{					
			BinaryWriter bwriter = new BinaryWriter(_connection.GetStream());		
			bwriter.Write(cr.ToString());
		
			// The body always returns or throws, so the loop runs only once.
			while (true)
			{
				try
				{
					BinaryReader brd = new BinaryReader(_connection.GetStream());				
					string response = brd.ReadString();		
					
					OperationResponse or = OperationResponseFactory.Create(response);
					
					if (or is CheckResponse)
						return (CheckResponse)or;
					
					CheckResponse cResp = new CheckResponse();
					// A reply of another type yields an empty CheckResponse whose error is copied
					// from that reply.
					cResp.es = or.es;
					
					return cResp;				
				}
																
				// проблемы с потоком
				catch (Exception ex) 
				{
					if(ex is EndOfStreamException)
					{
						throw new ConnectionHaveBeenBroken();
					}
						
					if(ex is IOException)
					{
						throw new ConnectionHaveBeenBroken();
					}
					
					throw ex;
				}
			}
		}
	}
}
