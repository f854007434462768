// A short example of the library: reads the activation code given as the argument, checks it,
// shows this PC's identity, runs the four client jobs against the server at LICENSE_SERVER_IP
// and writes the offline activation request for the code and this PC.
using System;
using System.IO;
using Client;
using License;
using UserPC;

namespace Example
{
	public class Program
	{
		public static void Main(string[] args)
		{
			string code = args.Length > 0 ? args[0] : "";
			CodeExploded ce = new CodeExploded(code);
			if (new Code(code).IsValid())
			{
				Show("Application", () => ce.GetApp().GetApp());
				Show("Version", () => ce.GetApp().GetVersion());
				Show("Module", () => ce.GetApp().GetModule());
				Show("Licence type", () => ce.GetLicType().GetType().Name);
				Show("Period", () => ce.GetTime() is TimeBoxedLic ? ((TimeBoxedLic)ce.GetTime()).getLicensePeriod().TotalDays + " days" : "unlimited");
			}
			Show("Validate", () => { ce.Validate(); return "valid"; });
			Show("PC id", () => new PCID());
			Show("Host name", () => new HostName());

			Show("Check", () => Result(new ClientCheck().Run(new CheckRequest(code))));
			Show("Activate", () => Result(new ClientActivate().Run(new CheckRequest(code))));
			Show("Lock", () => Result(new ClientLock().Run(new CheckRequest(code))));
			Show("Return", () => Result(new ClientReturn().Run(new CheckRequest(code, new PCID().ToString()))));

			Show("Offline request", () =>
			{
				ActivationRequest request = new ActivationRequest(code, new PCID().ToString());
				request.host = new HostName().ToString();
				string path = Path.Combine(Path.GetTempPath(), "activation-request.xml");
				request.SaveAsXML(path);
				return path + ", read back: " + OperationRequestToXML.Read(path);
			});
		}

		// The response, or the name of the error that it holds.
		static string Result(OperationResponse response)
		{
			return response.es != null ? response.es.GetType().Name : response.ToString();
		}

		// Prints what the call gives, or the name of the error that it throws.
		static void Show(string label, Func<object> call)
		{
			try
			{
				Console.WriteLine(label + ": " + call());
			}
			catch (Exception ex)
			{
				Console.WriteLine(label + ": " + ex.GetType().Name);
			}
		}
	}
}
