/*
 * Checks the offline exchange in three steps. First, a request is saved as an XML file and read
 * back by OperationRequestToXML. Second, a response is saved for a request and read back by
 * OperationResponseToXML. Third, the checks a response makes against a code and a PC id are
 * tested. Response files hold MD5 hashes of the request's code and PC rather than the values
 * themselves. Reading one throws the error it carries, or an error for a changed file.
 */
using System;
using System.IO;
using Library;
using License;
using Xunit;

namespace Tests
{
    public class OfflineFileTests : IDisposable
    {
        const string Code = "1A2B-3F00-KD19-0000";
        const string TimeBoxedCode = "1A2B-A01E-EL20C-0000";
        /// <summary>
        /// GetTempFileName creates an empty file. xUnit builds a new instance per test, so each
        /// test has its own file, removed in Dispose.
        /// </summary>
        readonly string _path = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void RequestFileComesBack()
        {
            new ActivationRequest(Code, "pc-1") { host = "host-1" }.SaveAsXML(_path);
            var a = Assert.IsType<ActivationRequest>(OperationRequestToXML.Read(_path));
            Assert.Equal(Code, a.code.ToString());
            Assert.Equal("pc-1", a.PC);
            Assert.Equal("host-1", a.host);

            new ReturnRequest(Code, "pc-1").SaveAsXML(_path);
            var r = Assert.IsType<ReturnRequest>(OperationRequestToXML.Read(_path));
            Assert.Equal(Code, r.code.ToString());
            Assert.Equal("pc-1", r.PC);

            // A return request saved without a PC id is refused when read back.
            new ReturnRequest(Code).SaveAsXML(_path);
            Assert.Throws<InvalidOfflineOperationFile>(() => OperationRequestToXML.Read(_path));
        }

        [Fact]
        public void ResponseFileIsReadAndChecked()
        {
            var request = new ReturnRequest(Code, "pc-1");
            new ErrorResponse(new CodeHasBeedLocked()).SaveAsXML(request, _path);
            // An error response file is not returned as a response; Read throws the error it
            // holds.
            Assert.Throws<CodeHasBeedLocked>(() => OperationResponseToXML.Read(_path));

            new ReturnResponse().SaveAsXML(request, _path);
            var r = Assert.IsType<ReturnResponse>(OperationResponseToXML.Read(_path));
            Assert.Equal(Code.GetMD5(), r.code);
            Assert.Equal("pc-1".GetMD5(), r.PCID);

            // A change to only the status element in the saved file is caught on read.
            File.WriteAllText(_path, File.ReadAllText(_path).Replace(">IsOk<", ">eInvalidCode<"));
            Assert.Throws<CorruptedOfflineOperationFile>(() => OperationResponseToXML.Read(_path));
        }

        [Fact]
        public void ValidatorsRefuseAnotherCodeAnotherPCAndAnEndedPeriod()
        {
            // First activation is 31 days ago, one day past the 30-day period of TimeBoxedCode.
            var response = new ActivationResponse { FirstActivation = DateTime.Now.AddDays(-31), code = Code.GetMD5(), PCID = "pc-2".GetMD5() };
            Assert.Throws<IncompatibleCodeError>(() => response.ValidateTheCode(TimeBoxedCode));
            Assert.Throws<IncompatiblePCIDError>(() => response.ValidatePCID("pc-1"));
            // With the code hash now matching, the check reaches the period and finds it ended.
            response.code = TimeBoxedCode.GetMD5();
            Assert.Throws<LicenseExpiredError>(() => response.ValidateTheCode(TimeBoxedCode));
        }
    }
}
