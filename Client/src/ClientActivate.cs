/*
 * Activates a license code. It first checks the code's state through ClientCheck and turns each
 * non-free state into an error in the response. Only a free code whose time period has not run out
 * gets a new connection and an activation request, carrying this PC's identifier and host name,
 * and the server's reply is returned.
 */
using System;
using System.IO;
using System.Net.Sockets;
using License;
using UserPC;

namespace Client
{	
	// Класс, отвечающий за активацию кода
	public class ClientActivate : Client
	{
		public ClientActivate()
		{
		}
		
		public ActivationResponse Run(CheckRequest cr)
		{
			ActivationResponse ar = new ActivationResponse();
		
			ClientCheck cc = new ClientCheck(); 
			// The check opens and closes its own connection, so this instance is not connected yet
			// at this point.
			CheckResponse cr1= cc.Run(cr);
			
			// просто пробрасываем ошибку
			if (cr1.es != null)
			{
				ar.es = cr1.es;
				return ar;
			}			
			
			// если код уже активирован
			if (cr1._state == DBStates.Activated)
			{
				ar.es = new CodeHaveBeedActivatedBefore();
				return ar;
			}
			
			// если срок действия кода закончился.
			if (cr1._state == DBStates.Ended)
			{
				ar.es = new LicenseExpiredError();
				return ar;
			}
			
			
			// если код уже обновлен, то он невалиден	
			if (cr1._state == DBStates.Updated)
			{
				ar.es = new CodeHasBeedUpdated();
				return ar;
			}
			
			// запрос прошел
			if (cr1._state == DBStates.Free)
			{
				// проверка лицензионного периода
				CodeExploded cr3 = new CodeExploded(cr.code.ToString());
				
				TimeLicComponent ltl = cr3.GetTime();
				
				if (ltl is TimeBoxedLic)
				{
					TimeBoxedLic tbl = (TimeBoxedLic)ltl;
					
					// A time-boxed code expires a fixed period after the first activation recorded
					// by the server; with a first activation on day 1 and a 30-day period, any
					// attempt from day 31 on is refused.
					if( DateTime.Now  >= cr1._firstActivation + tbl.getLicensePeriod())
					{
						ar.es = new LicenseExpiredError();	
						return ar;
					}	
				}	
				//трансляция к серверу
				try
				{
					connect();
				
					ActivationRequest activ1 = new ActivationRequest(cr.code.ToString(), new PCID().ToString());
					activ1.host  = new HostName().ToString();
					
					ar = activate(activ1);
					return ar;
				}
				catch (SocketException ex)
				{		
					// Only a refused connection is rethrown as ConectionError; other socket errors
					// leave ar as it is and reach the return after the finally block.
					switch (ex.ErrorCode)
					{
					case (int)SocketError.ConnectionRefused:
						throw new ConectionError();
					}		
				}
				catch (ActivationError acer)
				{	
					ar.es = acer;
					throw acer;
				}
				catch (Exception acer)
				{	
					ar.es = acer;
					throw acer;	
				}
				finally
				{
					disconnect();
				}
				
				return ar;
			}
				
			if (cr1._state == DBStates.Locked)
			{
				
				ar.es = new CodeHasBeedLocked();
				return ar;
			}
						
			// все остальные ошибки воспринимаем как ошибки функциональности
			ar.es = new UnhandeledRequest();
			return ar;
		}
	
		// Пытаемся активировать строку
		private ActivationResponse activate(ActivationRequest ar)
		{					
			BinaryWriter bwriter = new BinaryWriter(_connection.GetStream());		
			bwriter.Write(ar.ToString());
		
			while (true)
			{
				try
				{
					BinaryReader brd = new BinaryReader(_connection.GetStream());		
						
					string response = brd.ReadString();		
					
					OperationResponse or = OperationResponseFactory.Create(response);
					
					if (or is ActivationResponse)
						return (ActivationResponse)or;
					
					// A reply of another type is wrapped: its error is carried over, or
					// DBOperationError is set when it has none.
					ActivationResponse ar1 = new ActivationResponse();
					
					if (or.es != null)
					{
						ar1.es = or.es;
					}
					
					else
					{
						ar1.es = new DBOperationError();
					}
					
					return ar1;			
				}
																
				// проблемы с потоком
				catch (Exception ex) 
				{					
					// Stream failures become ConnectionHaveBeenBroken; other exceptions are
					// rethrown unchanged.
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
