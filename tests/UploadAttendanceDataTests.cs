/*
 * xUnit tests that run clAttendance.UploadAttendanceData against one shared ServiceStub, then
 * check the reply along with the records and sessions the stub holds. The static field starts the
 * stub before the static constructor copies the configured settings into
 * Attendance.Properties.Settings, so both are in place before any test runs.
 */
using Xunit;

namespace Attendance.Tests
{
    public class UploadAttendanceDataTests
    {
        /// <summary>
        /// Because this is static, one listener on the port serves every test, and its Sessions and
        /// Records carry over between tests; each test uses its own UID so that kept records do not
        /// mix.
        /// </summary>
        private static readonly Attendance.Stubs.ServiceStub Services = new Attendance.Stubs.ServiceStub("http://localhost:8731/");

        static UploadAttendanceDataTests()
        {
            // Mono's settings provider reads application settings from the entry assembly's .config, and the
            // test domain has no entry assembly: hand on the ones of this host's configuration (src/app.config).
            System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)typeof(Attendance.clAttendance).Assembly.GetType("Attendance.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // Each setting element's serialized value XML holds the plain text stored under that
            // setting's name.
            foreach (System.Configuration.SettingElement setting in ((System.Configuration.ClientSettingsSection)System.Configuration.ConfigurationManager.GetSection("applicationSettings/Attendance.Properties.Settings")).Settings)
            {
                settings[setting.Name] = setting.Value.ValueXml.InnerText;
            }
        }

        [Fact]
        public void UploadKeepsTheRecordsAndLogsOut()
        {
            string reply = new Attendance.clAttendance().UploadAttendanceData("<ATTENDANCE UID=\"E1\" PWD=\"secret\" ROLE=\"EMPLOYEE\" COMPANY=\"ACME\"><RECORD DATE=\"2026-12-01\" IN=\"09:00\" /><RECORD DATE=\"2026-12-02\" IN=\"08:55\" /></ATTENDANCE>");
            Assert.Equal("2", reply);
            // The stub keys Records by the session's USERID and keeps one entry for each child
            // element, so the two RECORD elements give a count of 2.
            Assert.Equal(2, Services.Records["E1"].Count);
            Assert.Empty(Services.Sessions);
        }

        [Fact]
        public void EmptyPasswordIsRefusedAtLogin()
        {
            string reply = new Attendance.clAttendance().UploadAttendanceData("<ATTENDANCE UID=\"E2\" PWD=\"\" ROLE=\"EMPLOYEE\" COMPANY=\"ACME\"><RECORD DATE=\"2026-12-01\" /></ATTENDANCE>");
            Assert.Equal("USERID and PWD are required", reply);
            Assert.False(Services.Records.ContainsKey("E2"));
        }

        [Fact]
        public void FailedUploadLogsOutThroughTheSoapProxy()
        {
            // With no child elements, the stub's Keep throws and answers with status 500, yet the
            // session opened at login must still be closed, which leaves Sessions empty.
            string reply = new Attendance.clAttendance().UploadAttendanceData("<ATTENDANCE UID=\"E3\" PWD=\"secret\" ROLE=\"EMPLOYEE\" COMPANY=\"ACME\" />");
            Assert.Equal("11", reply);
            Assert.Empty(Services.Sessions);
        }
    }
}
