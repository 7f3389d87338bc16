/*
 * Runs the library's main entry points once, in the order a caller would use them, and prints each
 * result. It starts the default logger and reads settings from the instance registry. It then
 * converts a password to its stored form and back, and runs one AES block both ways. Last, it
 * encodes a settings object as XML and writes an audit entry for a user.
 */
using System;
using System.Text;
using DalteTo;
using LorraVex;

namespace DalteTo.Example
{
    /// <summary>
    /// Plain holder with public settable properties, encoded to XML near the end of Main.
    /// </summary>
    public class Setting
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }

    /// <summary>
    /// Uses Dm2WebLib as a caller would, on the registry that CV_REGISTRY_ROOT names.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Initialization comes first, so that getLogger below returns the logger writing to
            // Dm2WebLibExample.log.
            LogUtil.Initialize("Dm2WebLibExample", null, true);
            LogUtil.getLogger().Debug("Main", "Example started on instance [{0}]", CVWebConf.getFocus());
            Console.WriteLine("Logged a line to Dm2WebLibExample.log at level {0}", LogUtil.getLogger().GetLogLevel());

            Console.WriteLine("Query timeout: {0} ms", CVWebConf.getTimeoutInMS());
            Console.WriteLine("Web service URL: {0}", CVWebConf.GetWebServerURL(null));

            // The stored form is made from Base64, not clear text: "s3cret" becomes "czNjcmV0"
            // first.
            string stored = CVWebConf.decodeBase64AndCVEncrypt(CVWebConf.EncodeBase64("s3cret"));
            Console.WriteLine("Stored password: {0}", stored);
            // Turning the stored form back gives Base64 again; PasswordTests expects it to equal
            // the input to decodeBase64AndCVEncrypt.
            Console.WriteLine("Back to Base64: {0}", CVWebConf.decodeCVPwdAndEncodeBase64(stored));

            // HelperTests shows this class does plain CBC with no padding.
            DorvovikAES aes = new DorvovikAES();
            byte[] key = Encoding.ASCII.GetBytes("0123456789abcdef");
            byte[] iv = Encoding.ASCII.GetBytes("fedcba9876543210");
            // "sixteen byte msg" is exactly 16 ASCII bytes, one AES block, so the hex printed
            // below is 32 characters. Other lengths that are not a multiple of 16 throw
            // ArgumentException.
            byte[] cipher = aes.EncryptStringToBytes_Aes(Encoding.ASCII.GetBytes("sixteen byte msg"), key, iv);
            Console.WriteLine("AES block: {0}", Convert.ToHexString(cipher));
            Console.WriteLine("AES decrypted: {0}", Encoding.ASCII.GetString(aes.DecryptStringFromBytes_Aes(cipher, key, iv)));

            Console.WriteLine("XML: {0}", XMLHelper.encode(new Setting { Name = "QueryTimeoutInMs", Value = CVWebConf.getTimeoutInMS() }));

            // AuditLog reads the user from here, so it must be set before the call.
            ThreadSpecific.UserNameAsync.Value = "alice";
            AuditLogger.getLogger().AuditLog("UserLogin", "alice");
            Console.WriteLine("Audit entry written for alice");
        }
    }
}
