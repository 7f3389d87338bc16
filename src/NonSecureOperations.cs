/*
 * Decides whether a message name may skip a check by encoding it with CVWebConf.encodePass and
 * looking the result up in a fixed list, and holds shared constants for sessions, previews, case
 * names, capabilities and masking.
 */
using System;
using System.Collections;

namespace DalteTo
{
    public struct NonSecureOperations
    {
        /// <summary>
        /// Holds message names in their encoded form, as produced by CVWebConf.encodePass, so
        /// lookups compare encoded text and never plain names.
        /// </summary>
        private static System.Collections.ArrayList list = new ArrayList();

        /// <summary>
        /// Returns true only when the encoded form of messageName equals one list entry exactly;
        /// the comparison is ordinal and case-sensitive, so names differing in case or spacing do
        /// not match.
        /// </summary>
        public static bool canByPassCheck(string messageName)
        {
            string encryptedMessageName = CVWebConf.encodePass(messageName);
            return list.Contains(encryptedMessageName);
        }

        /// <summary>
        /// Runs once, before the first access to the list from canByPassCheck, so the entries are
        /// in place before any lookup; entries are added only here and never removed.
        /// </summary>
        static NonSecureOperations()
        {
            list.Add("TG9naW4uR2V0TG9nb25MaXN0");
            list.Add("TG9naW4uTG9naW4=");
            list.Add("Q0kuR2V0RE1TZXR0aW5n");
            list.Add("TG9naW4=");
            list.Add("Q0kuR2V0RE1TZXR0aW5ncw==");
            list.Add("UmV0cmlldmVJdGVt");
            list.Add("U2VhcmNoLkdldFBhbmVsQ29sdW1uQ29uZmln");
            list.Add("RGF0YVNlcnZpY2UuUG9wdWxhdGVEYXRh");
            list.Add("Z2V0T2VtSWQ=");
            list.Add("TG9naW4uV2ViQ2xpZW50TG9naW4=");
            list.Add("Z2V0R2xvYmFsUGFyYW0=");
        }
    }

    public struct Constants
    {
        public const string SESSION_TIME_OUT = "SESSION_TIME_OUT";
        public const string QSDK_PERSIST_SESSION_TIME_OUT = "QSDK_PERSIST_SESSION_TIME_OUT";
        public const string RETRIEVE_API_TIMEOUT_MS = "RETRIEVE_API_TIMEOUT_MS";
        public const string RETRIEVE_POLL_INTERVAL_MS = "RETRIEVE_POLL_INTERVAL_MS";
        // legal hold control search paramName
        public const string LEGAL_HOLD_SEARCH_PARAM = "LEGAL_HOLD";
        public const string WINDOWS_USER_AGENT_PLATFORM = "Win";
        public const string MACINTOSH_USER_AGENT_PLATFORM = "Mac";            
        public const string RecallBasedPreviewAllowed = "RecallBasedPreviewAllowed";
        public const string APPNAME_WEBSERVER = "WebServer";

        public readonly static string PREVIEW_NOT_AVAILABLE = "Preview not available";
        public readonly static string PREVIEW_NOT_AUTHORIZED = "Preview not authorized";


        /// <summary>
        /// Characters rejected in case names; a name can be tested with IndexOfAny against this
        /// array, which returns -1 when none of them occur.
        /// </summary>
        public readonly static char[] CaseNameInvalidChars = { '\\', '|', '`', '~', '!', '@', '#', '$', '%', '^',
                                            '&', '*', '(', ')', '+', '=', '<', '>', '/', '?', ',', '[', ']', '{', '}',
                                            ':', ';', '/', '"', '\'' };
        /// <summary>
        /// Filled through string.Format; with 42 as the argument it gives
        /// Incremental_Schedule_for_Client_42.
        /// </summary>
        public readonly static string SCHEDULE_NAME_FORMAT =
                                            "Incremental_Schedule_for_Client_{0}";

        /// <summary>
        /// Two placeholders joined by _CM_: the arguments Case1 and Srv give Case1_CM_Srv.
        /// </summary>
        public readonly static string CASE_REF_COPY_CLIENT_NAME_FORMAT =
                                            "{0}_CM_{1}";

        /// <summary>
        /// A single bit, bit 26 (67108864), meant to be tested with bitwise AND against a flags
        /// value.
        /// </summary>
        public readonly static int REFERENCE_COPY_CLIENT_FLAG = 0x04000000;

        // for groups pagination
        public readonly static string JOB_INFO_SLOT =
                                            "JOB_INFO_SLOT";

        public readonly static int DEFAULT_PAGE_SIZE = 50;

        // Below policy setting acts as white list for the app types
        // to be included in the admin delete search as part of the
        // ADMIN_CAPABILITY permission
        public readonly static string ADMIN_DELETE_ALLOWABLE_APPTYPES =
                                            "EnableAdminDeleteForIDAs";

        //Based on E_All_ApplicationTypes.h  and SearchConstants.h
        public const int FAST_ENDUSER_SEARCH_CAPABILITY = 24;
        public const int FAST_COMPLIANCE_SEARCH_CAPABILITY = 25;

        public const int EV_SCHEDULE_ADMIN = 1;
        public const int EV_ANY_CAPABILITY = 0;
        public const int BROWSE_OUT_OF_PLACE_RECOVER = 22;
        public const int BROWSE_IN_PLACE_RECOVER = 20;
        public const int EV_BROWSE = 13;
        public const int EV_UPLOAD = 5;
        public const int EV_DOWNLOAD = 6;
        public const int EV_VISIBILITY = 31;
        public const int EV_EDIT = 34;
        public const int EV_DELETE = 35;
        public const int EV_LIVEBROWSE = 38;
        public const int EV_SHARE = 40;
        public const int EV_MANAGE_DOWNLOADCENTER = 41;
        public const int EV_CLIENT_DELETE_DATA = 219;

        public readonly static string CONTENT_PREVIEW_SERVICE_URL_FORMAT = "http://{0}:{1}/CvContentPreviewGenApp/rest/genPreview/{2}";

        public const string COMPRESS_PREVIEW_EXT = ".7z";
        public const string COMPRESS_PREVIEW_EXT_DOTNETZIP = ".zip";
        public const string COMPRESS_PREVIEW_DEFAULT_ZIP_NAME = "Message";
        public const string PREVIEW_EXT = ".html";

        public const string MESSAGE_PREVIEW_NAME = "Message_preview.html";

        /// <summary>
        /// Default mask is four 'X' characters when no mask setting supplies its own character and
        /// count.
        /// </summary>
        public const char SENSITIVE_MASK_SETTING_DEFAULT_CHAR = 'X';
        public const int SENSITIVE_MASK_SETTING_DEFAULT_CHAR_NUMBER = 4;

        public const string DEFAULT_GALAXY_DOMAIN = "local";

        public const string REQUEST_MASK = "REQUEST_MASK";

        public const string SENSITIVE_MASK_SETTING_CHAR_NUMBER = "MASK_CHAR_NUMBER";

        public const string SENSITIVE_MASK_SETTING_CHAR = "MASK_CHAR";
    }
}
