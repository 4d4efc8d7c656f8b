/*
 * Sends attendance XML to a remote service inside a login session. UploadAttendanceData reads the
 * two base URLs from LoginInfo.xml and takes credentials from the root attributes of the incoming
 * XML. It logs in, builds a session document from the returned GUID and MACID, sends the
 * attendance data, then logs out. Every HTTP call goes through callWebService, which returns the
 * response document's inner text, so each reply is parsed again as XML. Failures are returned as
 * strings instead of being thrown.
 */
using System;

namespace Attendance
{
    public class clAttendance
    {


        /// <summary>
        /// Returns one of four things: the service reply, the text of an ERROR response, "11" when
        /// a step after login fails, or the message of any earlier exception.
        /// </summary>
        public string UploadAttendanceData(string xmlAttendData)
        {
            
            try
            {
                System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
                // The relative path resolves against the working directory. A missing file or a
                // missing element throws, and the outer catch returns the exception's message.
                objXmlDoc.Load("LoginInfo.xml");


                // Method names are appended directly to these base URLs, so the stored values must
                // end with a separator.
                string wsLoginURLName = objXmlDoc.DocumentElement.GetElementsByTagName("WS_LOGIN")[0].InnerText;
                string wsHttpAttendanceName = objXmlDoc.DocumentElement.GetElementsByTagName("WS_DA")[0].InnerText;

                System.Xml.XmlDocument objXmlDocReceive = new System.Xml.XmlDocument();
                // With a null resolver, external resources referenced by the caller's XML are not
                // fetched.
                objXmlDocReceive.XmlResolver = null;
                objXmlDocReceive.LoadXml(xmlAttendData);

                // A missing attribute yields an empty string, so absent credentials are sent as
                // empty elements instead of failing here.
                string strUserID = objXmlDocReceive.DocumentElement.GetAttribute("UID");
                string strUserPassword = objXmlDocReceive.DocumentElement.GetAttribute("PWD");
                string strUserRole = objXmlDocReceive.DocumentElement.GetAttribute("ROLE");
                string strCompany = objXmlDocReceive.DocumentElement.GetAttribute("COMPANY");

                Attendance.WebServiceLoginProxyREF.WebServiceLoginProxy objRepSerLogin = new Attendance.WebServiceLoginProxyREF.WebServiceLoginProxy();

                // Each value is escaped so it cannot break the element structure. The whole
                // document is then URL-encoded.
                string strXmlSend = "<LOGIN_TABLE><LOGIN><USERID>" + System.Security.SecurityElement.Escape(strUserID) + "</USERID><PWD>" + System.Security.SecurityElement.Escape(strUserPassword) + "</PWD><DOMAIN>" + System.Security.SecurityElement.Escape(strCompany) + "</DOMAIN>";
                strXmlSend = strXmlSend + "<ROLENAME>" + System.Security.SecurityElement.Escape(strUserRole) + "</ROLENAME><LOGINTRY>1</LOGINTRY><MACIP>203.0.113.206</MACIP><REMEMBERME_FLAG>0</REMEMBERME_FLAG>";
                strXmlSend = strXmlSend + "<USER_AGENT></USER_AGENT>";
                strXmlSend = strXmlSend + "<MAC_IP_ADDR>203.0.113.51</MAC_IP_ADDR></LOGIN></LOGIN_TABLE> ";

                string myUrl = wsLoginURLName + "loginValidate?xmlReceive=" + System.Net.WebUtility.UrlEncode(strXmlSend);

                string retValue = callWebService(myUrl);

                System.Xml.XmlDocument objXmlDocSend = new System.Xml.XmlDocument();
                objXmlDocSend.XmlResolver = null;
                // retValue is text extracted from the response, and it must itself be well-formed
                // XML or LoadXml throws.
                objXmlDocSend.LoadXml(retValue);
                string strStatus = objXmlDocSend.DocumentElement.Name;

                string strAttMessage = string.Empty;
                string strAttReturn = string.Empty;

                if (strStatus == "ERROR")
                {

                    // The text of the first child becomes the return value.
                    strAttReturn = objXmlDocSend.DocumentElement.ChildNodes[0].InnerText;
                }
                else
                {
                    // The GUID is declared outside the try so the catch can log out with it. It is
                    // still empty if the failure came first.
                    string strGUID = string.Empty;
                    try
                    {

                        strGUID = objXmlDocSend.DocumentElement.GetElementsByTagName("GUID")[0].InnerText;
                        string strMac = objXmlDocSend.DocumentElement.GetElementsByTagName("MACID")[0].InnerText;
                        string strXmlSession = "<SessionXml><Session><GUID>" + System.Security.SecurityElement.Escape(strGUID) + "</GUID><MACIP>" + System.Security.SecurityElement.Escape(strMac) + "</MACIP></Session></SessionXml>";


                        // The caller's XML is forwarded unchanged, including its UID and PWD
                        // attributes.
                        myUrl = wsHttpAttendanceName + "readAttendData_Integration?objXml=" + System.Net.WebUtility.UrlEncode(xmlAttendData) + "&objSession=" + System.Net.WebUtility.UrlEncode(strXmlSession);
                        strAttReturn = callWebService(myUrl);

                        myUrl = wsLoginURLName + "logOut?guid=" + System.Net.WebUtility.UrlEncode(strGUID) + "&deleteQuickLogin=0";
                        callWebService(myUrl);

                        return strAttReturn;
                    }
                    catch (Exception)
                    {
                        // This logout uses the proxy. If it throws, the outer catch returns that
                        // message instead of "11".
                        objRepSerLogin.logOut(strGUID, "0");
                        strAttMessage = "11";
                        return strAttMessage;
                    }


                }


                // Reached only through the ERROR branch.
                return strAttReturn;
            }
            catch (Exception ex)
            {
                return ex.Message;

            }
        }

        /// <summary>
        /// Sends a GET request, reads the whole body and returns the body's inner text. A
        /// non-success status throws from GetResponse into the caller.
        /// </summary>
        private string callWebService(string myUrl)
        {

            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(myUrl);
            req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse();
            string strReturn;
            try
            {
                System.IO.Stream stream = resp.GetResponseStream();
                System.Text.Encoding cEnc = System.Text.Encoding.GetEncoding("utf-8");
                System.IO.StreamReader objStreamReader = new System.IO.StreamReader(stream, cEnc, true);
                strReturn = objStreamReader.ReadToEnd();
                objStreamReader.Close();
            }
            finally
            {
                // The response is closed in finally, so the connection is released even if reading
                // fails.
                resp.Close();
            }
            System.Xml.XmlDocument objGetXml = new System.Xml.XmlDocument();
            objGetXml.XmlResolver = null;
            objGetXml.LoadXml(strReturn);
            // InnerText joins all text nodes. For example, a root containing the escaped text
            // "&lt;GUID&gt;" returns "<GUID>".
            return objGetXml.InnerText;
        }

    }


}
