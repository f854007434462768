/*
 * Returns a locked license code: after a state check through ClientCheck, only a code in the
 * Locked state leads to a connection and a return request built from the code and the PC value
 * taken from the request, and the server's ReturnResponse is passed back. Other states yield
 * ReturnNotActiveCode.
 */
using System;
using System.IO;
using System.Net.Sockets;
using License;
using UserPC;

namespace Client
{	
	public class ClientReturn : Client
	{
		public ClientReturn()
		{
		}
		
		public ReturnResponse Run(CheckRequest cr)
		{
			ClientCheck cc = new ClientCheck(); 
			CheckResponse cr1= cc.Run(cr);	
	
			// просто пробрасываем ошибку
			if (cr1.es != null)
			{
				ReturnResponse rr = new ReturnResponse();
				rr.es = cr1.es;
				return rr;
			}			
					
			if (cr1._state == DBStates.Locked)
			{
				try
				{
					connect();
					
					// The PC comes from the caller's request rather than from this machine, unlike
					// the lock request.
					ReturnRequest rr = new ReturnRequest(cr.code.ToString(), cr.PC);
					ReturnResponse rr1 = returnTheCode(rr);
			
					return rr1;
				}
				catch (SocketException ex)
				{
					// Refused connections become ConectionError; other socket errors give a
					// ReturnResponse with no error set.
					switch (ex.ErrorCode)
					{
					case (int)SocketError.ConnectionRefused:
						throw new ConectionError();
					}
					
					ReturnResponse rr = new ReturnResponse();		
					return rr;
				}
				catch (ActivationError acer)
				{
					throw acer;	
				}
			}
			
			else
			{
				ReturnResponse rr = new ReturnResponse(); 
				rr.es = new ReturnNotActiveCode();
				
				return rr;
			}
		}
		
		// Пытаемся вернуть код
		private ReturnResponse returnTheCode(ReturnRequest rr)
		{					
			BinaryWriter bwriter = new BinaryWriter(_connection.GetStream());		
			bwriter.Write(rr.ToString());
		
			while (true)
			{
				try
				{
					BinaryReader brd = new BinaryReader(_connection.GetStream());				
					string response = brd.ReadString();		
					
					OperationResponse or = OperationResponseFactory.Create(response);
					
					if (or is ReturnResponse)
						return (ReturnResponse)or;
					
					ReturnResponse or1 = new ReturnResponse();
					// A reply of the wrong type is reported as DBOperationError whatever its own
					// error is.
					or1.es = new DBOperationError();
					
					return or1;				
				}
																
				// проблемы с потоком
				catch (Exception ex) 
				{					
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
