// A local replacement, for runs and tests on this machine, of the web services that clAttendance calls.
// The login part (loginValidate, logOut) is a plain sign-in stand-in, not a sign-in service: any USERID
// with a PWD gets a session. The attendance part (readAttendData_Integration) is a small working
// replacement: it keeps the records sent under an open session as that session's user's.
// Start: mono Stubs.exe [prefix], default http://localhost:8731/; it dispatches on the last part of the path.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Attendance.Stubs
{
    public class ServiceStub
    {
        public readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();
        public readonly Dictionary<string, List<string>> Records = new Dictionary<string, List<string>>();

        public ServiceStub(string prefix)
        {
            System.Net.HttpListener listener = new System.Net.HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            System.Threading.ThreadPool.QueueUserWorkItem(delegate { while (true) Serve(listener.GetContext()); });
        }

        public static void Main(string[] args)
        {
            new ServiceStub(args.Length > 0 ? args[0] : "http://localhost:8731/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        private void Serve(System.Net.HttpListenerContext context)
        {
            System.Collections.Specialized.NameValueCollection query = context.Request.QueryString;
            string method = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1];
            string reply;
            try
            {
                lock (Sessions)
                {
                    if (context.Request.HttpMethod == "POST")
                    {
                        reply = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><logOutResponse xmlns=\"http://tempuri.org/\"><logOutResult>"
                            + LogOut(Load(new System.IO.StreamReader(context.Request.InputStream).ReadToEnd()).GetElementsByTagName("guid")[0].InnerText)
                            + "</logOutResult></logOutResponse></soap:Body></soap:Envelope>";
                    }
                    else
                    {
                        reply = "<string xmlns=\"http://tempuri.org/\">" + System.Security.SecurityElement.Escape(
                            method == "loginValidate" ? Login(Load(query["xmlReceive"]))
                            : method == "readAttendData_Integration" ? Keep(Load(query["objXml"]), Load(query["objSession"]).GetElementsByTagName("GUID")[0].InnerText)
                            : method == "logOut" ? LogOut(query["guid"])
                            : throw new InvalidOperationException("no method " + method)) + "</string>";
                    }
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
            }
            catch (Exception ex)
            {
                Console.WriteLine(method + " failed: " + ex.Message);
                context.Response.StatusCode = 500;
                reply = ex.Message;
            }
            byte[] body = System.Text.Encoding.UTF8.GetBytes(reply);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static XmlDocument Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            return document;
        }

        private string Login(XmlDocument login)
        {
            string user = login.GetElementsByTagName("USERID")[0].InnerText;
            if (user == string.Empty || login.GetElementsByTagName("PWD")[0].InnerText == string.Empty)
            {
                Console.WriteLine("loginValidate: refused user '" + user + "', USERID and PWD are required");
                return "<ERROR><MESSAGE>USERID and PWD are required</MESSAGE></ERROR>";
            }
            string guid = Guid.NewGuid().ToString();
            Sessions[guid] = user;
            Console.WriteLine("loginValidate: user " + user + ", session " + guid);
            return "<LOGIN><RESPONSE_TIME>" + DateTime.Now.ToString("s") + "</RESPONSE_TIME><GUID>" + guid + "</GUID><MACID>"
                + System.Security.SecurityElement.Escape(login.GetElementsByTagName("MACIP")[0].InnerText) + "</MACID></LOGIN>";
        }

        private string Keep(XmlDocument attendance, string guid)
        {
            XmlNodeList rows = attendance.DocumentElement.SelectNodes("*");
            if (!Sessions.ContainsKey(guid) || rows.Count == 0)
            {
                throw new InvalidOperationException("no open session " + guid + " or no attendance record");
            }
            string user = Sessions[guid];
            if (!Records.ContainsKey(user))
            {
                Records[user] = new List<string>();
            }
            foreach (XmlNode row in rows)
            {
                Records[user].Add(row.OuterXml);
            }
            Console.WriteLine("readAttendData_Integration: kept " + rows.Count + " records of user " + user + ", session " + guid);
            return rows.Count.ToString();
        }

        private string LogOut(string guid)
        {
            bool ended = Sessions.Remove(guid);
            Console.WriteLine("logOut: session " + guid + (ended ? " ended" : " was not open"));
            return ended.ToString().ToLower();
        }
    }
}
