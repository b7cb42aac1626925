/*
 * Writes client-supplied dot text to a per-session file under ClientBin and runs dot on it through
 * GeneralFunctions. It returns either the xdot file name or dot's error text. Both files are named
 * from a hash of the session ID, so repeated calls in one session overwrite the same pair.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;

namespace Dot2Silverlight.Web
{
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceTranslator
    {
        [OperationContract]
        public object WriteDotFile(String dot)
        {
            GeneralFunctions gefu = new GeneralFunctions();            
            String sourcePath = HttpContext.Current.Server.MapPath("ClientBin");
            String targetPath = HttpContext.Current.Server.MapPath("ClientBin");
            String sessionId = HttpContext.Current.Session.SessionID;

            // Hashing turns the session ID into a fixed-length hex name, which keeps the raw ID
            // out of file names.
            sessionId = SessionFileKey(sessionId);

            String sourceFile = Path.Combine(sourcePath, "final_" + sessionId + @".dot");
            String targetFile = Path.Combine(targetPath, "final_" + sessionId + @".xdot");
            
            StreamWriter stream = new StreamWriter(sourceFile);

            stream.Write(dot);
            stream.Close();

            String error = gefu.ExecuteCommandDot(sourceFile, targetFile);
            // Any nonempty text means dot failed, so the caller receives the message instead of a
            // file name.
            if (!error.Equals(""))
            {
                return error;
            }
            
            return "final_" + sessionId + ".xdot";            
        }

        private static String SessionFileKey(String sessionId)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(sessionId));
                // BitConverter yields "AB-CD-..." for the 32-byte hash; removing dashes and
                // lowercasing leaves 64 hex characters.
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
