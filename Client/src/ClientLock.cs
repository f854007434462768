/*
 * Locks an activated license code: it checks the state through ClientCheck, then, only if the code
 * is Activated, connects and sends a lock request with the code and this PC's identifier,
 * returning the server's LockResponse. Any other state gets a ReturnNotActiveCode error without
 * contacting the server again.
 */
using License;

using System;
using System.IO;
using System.Net.Sockets;

using UserPC;

namespace Client
{	
	// Класс, отвечающий за блокировку кода
	public class ClientLock : Client
	{
		public ClientLock()
		{
		}
		
		public LockResponse Run(CheckRequest cr)
		{
			ClientCheck cc = new ClientCheck(); 
			CheckResponse cr1= cc.Run(cr);
		
	
			// просто пробрасываем ошибку
			if (cr1.es != null)
			{
				LockResponse lr = new LockResponse();
				lr.es = cr1.es;
				return lr;
			}			
					
			if (cr1._state == DBStates.Activated)
			{
				try
				{
					connect();
				
					LockRequest lr = new LockRequest(cr.code.ToString(), new PCID().ToString());
					LockResponse lr1 = lockTheCode(lr);
			
					return lr1;
				}
				catch (SocketException ex)
				{
					// A refused connection is rethrown as ConectionError; any other socket error
					// yields a LockResponse with no error set.
					switch (ex.ErrorCode)
					{
					case (int)SocketError.ConnectionRefused:
						throw new ConectionError();
					default:
						break;
					}
					
					LockResponse lr = new LockResponse();		
					return lr;
				}
				catch (ActivationError acer)
				{
					throw acer;	
				}
			}
		
			else
			{
				LockResponse lr = new LockResponse(); 
				lr.es = new ReturnNotActiveCode();
				
				return lr;
			}
		}
		
		// Пытаемся заблокировать код
		private LockResponse lockTheCode(LockRequest lr)
		{					
			BinaryWriter bwriter = new BinaryWriter(_connection.GetStream());		
			bwriter.Write(lr.ToString());
		
			while (true)
			{
				try
				{
					BinaryReader brd = new BinaryReader(_connection.GetStream());				
					string response = brd.ReadString();		
					
					OperationResponse or = OperationResponseFactory.Create(response);
					
					if (or is LockResponse)
						return (LockResponse)or;
					
					LockResponse lr1 = new LockResponse();
					// Unlike activation, a reply of the wrong type always maps to
					// DBOperationError, even when it carries its own error.
					lr1.es = new DBOperationError();
					
					return lr1;				
				}
																
				// проблемы с потоком
				catch (Exception ex) 
				{					
					// Read and write failures on the stream become ConnectionHaveBeenBroken.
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
