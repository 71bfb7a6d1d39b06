/*
 * Exercises NBioSrvx32 in process against the NBioBSP class, whose sensor is the file named by
 * NBIOBSP_SENSOR. Each test gets its own service object and a fresh, empty temporary file set as
 * that sensor, so no finger is present until a test writes text to the file; Dispose deletes the
 * file. The tests check reader listing, per-client template storage, matching by FIR text, capture
 * from the sensor and enrollment errors.
 */
using System;
using System.IO;
using System.Linq;
using NBioServicex32;
using Xunit;

namespace NBioServicex32.Tests
{
    /// <summary>
    /// The jobs of NBioSrvx32 over the reader stand-in; the finger on the sensor is a temporary file.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private readonly NBioSrvx32 m_srv = new NBioSrvx32();
        private readonly string m_sensor = Path.GetTempFileName();

        public ServiceTests()
        {
            Environment.SetEnvironmentVariable("NBIOBSP_SENSOR", m_sensor);
        }

        public void Dispose()
        {
            File.Delete(m_sensor);
        }

        [Fact]
        public void CheckDeviceListsBothReadersAndAllowsOnlyTheOneAskedFor()
        {
            // The readers have device IDs 1 and 2, and AllowAutoOn is expected to be true only for
            // the ID passed, here 2.
            var devices = m_srv.CheckDevice(2);

            Assert.Equal(new[] { 1, 2 }, devices.Select(d => d.DeviceId));
            Assert.Equal(new[] { false, true }, devices.Select(d => d.AllowAutoOn));
            Assert.Equal("Stand-in reader 2", devices[1].DeviceDescricption);
        }

        [Fact]
        public void TemplatesAreReplacedByFirIdAndRemovedOnlyForTheClientNamed()
        {
            // A second append for client A with FIR ID 1 replaces the first, so "old" no longer
            // matches.
            m_srv.AppendFPForVerify("A", "1", "old");
            m_srv.AppendFPForVerify("A", "1", "new");
            m_srv.AppendFPForVerify("B", "1", "new");
            Assert.False(m_srv.VerifyMatchUsingFir("A", "old", 5).Result);

            // Removal is scoped by client: B's ID 1 goes, and A's stays.
            m_srv.RemoveFPByID("B", "1");
            Assert.True(m_srv.VerifyMatchUsingFir("A", "new", 5).Result);
            Assert.False(m_srv.VerifyMatchUsingFir("B", "new", 5).Result);

            m_srv.AppendFPForVerify("B", "1", "new");
            m_srv.ClearFPForVerify("A");
            Assert.False(m_srv.VerifyMatchUsingFir("A", "new", 5).Result);
            Assert.True(m_srv.VerifyMatchUsingFir("B", "new", 5).Result);
        }

        [Fact]
        public void VerifyMatchUsingFirGivesTheFirIdOrNoMatchOrAmbiguity()
        {
            m_srv.AppendFPForVerify("A", "1", "x");
            m_srv.AppendFPForVerify("A", "2", "y");
            m_srv.AppendFPForVerify("A", "3", "z");

            var match = m_srv.VerifyMatchUsingFir("A", "y", 5);
            Assert.True(match.Result);
            Assert.Equal("2", match.MatchKey);
            Assert.Equal(0, match.ErrorCode);

            var none = m_srv.VerifyMatchUsingFir("A", "w", 5);
            Assert.False(none.Result);
            Assert.False(none.Error);

            // Templates 2 and 4 now both hold "y", so the result is an ambiguity error with code
            // -100 that names ID 4, rather than a match.
            m_srv.AppendFPForVerify("A", "4", "y");
            var twice = m_srv.VerifyMatchUsingFir("A", "y", 5);
            Assert.False(twice.Result);
            Assert.Equal(-100, twice.ErrorCode);
            Assert.Contains("Id: 4", twice.ErrorDesc);
        }

        [Fact]
        public void VerifyMatchUsingHamsterMatchesTheFingerOnAnyReader()
        {
            m_srv.AppendFPForVerify("A", "1", "x");
            m_srv.AppendFPForVerify("A", "2", "finger");
            // NBioBSP trims the file text, so the trailing CRLF still reads as the FIR "finger".
            File.WriteAllText(m_sensor, "finger\r\n");

            var r = m_srv.VerifyMatchUsingHamster("A", 0, 5);

            Assert.True(r.Result);
            Assert.Equal("2", r.MatchKey);

            // Device ID 9 is not a listed reader, and the test expects an error with a nonzero
            // code.
            var unknown = m_srv.VerifyMatchUsingHamster("A", 9, 5);
            Assert.True(unknown.Error);
            Assert.NotEqual(0, unknown.ErrorCode);
        }

        [Fact]
        public void CheckFingerAndExtractOnlyReadTheSensorOfAnOpenReader()
        {
            // The sensor file is still empty, which NBioBSP reports as no finger even with a
            // reader open.
            Assert.False(m_srv.CheckFinger(1));
            File.WriteAllText(m_sensor, "finger");
            Assert.True(m_srv.CheckFinger(1));

            // The captured text-encoded FIR comes back in MatchKey.
            var extracted = m_srv.ExtractOnly(0);
            Assert.Equal("finger", extracted.MatchKey);
            Assert.False(extracted.Error);

            var unknown = m_srv.ExtractOnly(9);
            Assert.False(unknown.Result);
            Assert.True(unknown.Error);
            Assert.NotEqual(0, unknown.ErrorCode);
        }

        [Fact]
        public void EnrollFPReturnsItsErrorResultWhenNoEnrollServiceAnswers()
        {
            var r = m_srv.EnrollFP(0, "", 1, 5, 0);

            Assert.True(r.Error);
            Assert.Equal("", r.TextEncodedFir);
            Assert.Equal(0, r.FingerCount);
        }
    }
}
