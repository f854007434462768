/*
 * Exception types for refused license returns, with ReturnError as the common base that callers
 * can catch.
 */
using System;
using Library;

namespace License{
	/// <summary>
	/// Carries no message or data, so the exception type alone tells which return case failed.
	/// </summary>
	public class ReturnError:Exception
	{
		
		public ReturnError()
		{
		}
	}
	public class ReturnNotActiveCode:ReturnError
	{
		
		public ReturnNotActiveCode()
		{
		}
	}
	
	public class CannotReturnTestLicense:ReturnError
	{
		
		public CannotReturnTestLicense()
		{
		}
	}

	public class CannotReturnUnknownCode:ReturnError
	{
		
		public CannotReturnUnknownCode()
		{
		}
	}
}
