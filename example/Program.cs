/*
 * Passes the text of the file named by the first argument to clAttendance.UploadAttendanceData and
 * prints its reply.
 */
namespace Attendance.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            System.Console.WriteLine(new Attendance.clAttendance().UploadAttendanceData(System.IO.File.ReadAllText(args[0])));
        }
    }
}
