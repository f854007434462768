/*
 * Checks that the text form of each request and response goes back through OperationRequestFactory
 * and OperationResponseFactory to the same type and fields. Also checks how the response factory
 * turns ERR: texts into errors. The unreadable texts tested here come back as NullRequest or
 * NullResponse rather than as exceptions.
 */
using System;
using License;
using Xunit;

namespace Tests
{
    public class MessageTests
    {
        const string Code = "1A2B-3F00-KD19-0000";
        /// <summary>
        /// This time has no fraction of a second, so the round trip is checked to whole seconds
        /// only.
        /// </summary>
        static readonly DateTime When = new DateTime(2020, 1, 2, 3, 4, 5);

        [Fact]
        public void RequestTextComesBack()
        {
            var activation = new ActivationRequest(Code, "pc-1") { host = "host-1" };
            var a = Assert.IsType<ActivationRequest>(OperationRequestFactory.Create(activation.ToString()));
            Assert.Equal(Code, a.code.ToString());
            Assert.Equal("pc-1", a.PC);
            Assert.Equal("host-1", a.host);

            var l = Assert.IsType<LockRequest>(OperationRequestFactory.Create(new LockRequest(Code, "pc-1").ToString()));
            Assert.Equal(Code, l.code.ToString());
            Assert.Equal("pc-1", l.PC);
            var r = Assert.IsType<ReturnRequest>(OperationRequestFactory.Create(new ReturnRequest(Code, "pc-1").ToString()));
            Assert.Equal(Code, r.code.ToString());
            Assert.Equal("pc-1", r.PC);

            // An unknown tag gives NullRequest even with all the other fields present. A text with
            // only a tag and the code does too.
            Assert.IsType<NullRequest>(OperationRequestFactory.Create("X;" + Code + ";pc-1;"));
            Assert.IsType<NullRequest>(OperationRequestFactory.Create("A;" + Code));
        }

        [Fact]
        public void ResponseTextComesBack()
        {
            var check = new CheckResponse { _state = DBStates.Ended, _firstActivation = When };
            var c = Assert.IsType<CheckResponse>(OperationResponseFactory.Create(check.ToString()));
            Assert.Equal(DBStates.Ended, c._state);
            Assert.Equal(When, c._firstActivation);

            var activation = new ActivationResponse { FirstActivation = When };
            var a = Assert.IsType<ActivationResponse>(OperationResponseFactory.Create(activation.ToString()));
            Assert.Equal(When, a.FirstActivation);

            Assert.IsType<LockResponse>(OperationResponseFactory.Create(new LockResponse().ToString()));
            Assert.IsType<ReturnResponse>(OperationResponseFactory.Create(new ReturnResponse().ToString()));
            // Empty text gives NullResponse.
            Assert.IsType<NullResponse>(OperationResponseFactory.Create(""));
        }

        [Fact]
        public void ErrorRepliesGiveTheirError()
        {
            // A full type name follows ERR:, and the response's es then holds an instance of that
            // type.
            var e = Assert.IsType<ErrorResponse>(OperationResponseFactory.Create("ERR:" + typeof(CodeHasBeedLocked).FullName));
            Assert.IsType<CodeHasBeedLocked>(e.es);
            // The name of the MySQL client exception maps to DBIsNotRuningError instead of to
            // itself.
            Assert.IsType<DBIsNotRuningError>(OperationResponseFactory.Create("ERR:MySql.Data.MySqlClient.MySqlException").es);
            // For this error name, Create throws InvalidCastException rather than returning an
            // ErrorResponse.
            Assert.Throws<InvalidCastException>(() => OperationResponseFactory.Create("ERR:" + typeof(ReturnNotActiveCode).FullName));
        }
    }
}
