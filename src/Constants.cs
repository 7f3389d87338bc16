/*
 * Shared constants for the server: paging and precision defaults, tick conversions, file-state
 * codes, query-syntax tokens and numeric application-type ids. APPTYPECONSTANTS holds the ids and
 * AppTypeGroups numbers eight groups. AppTypes bundles the ids into AppTypeMapping arrays that
 * pair each id with its field name as text. The two state lists in DM2Constants are filled by its
 * static constructor. Most other members are compile-time constants, and the AppTypes arrays are
 * built once when that class is first used.
 */
namespace DalteTo
{
    using System;
    using System.Collections.Generic;

    //DM2Constants should contain all the constants that a Web Server needs
    public struct DM2Constants
    {
        public const int SIZEPRECISION = 3;
        public const int TIMEPRECISION = 3;
        /// <summary>
        /// Same page size as DEFAULT_PAGE_SIZE below, but typed int rather than ulong.
        /// </summary>
        public const int DEFAULT_NUM_RESULTS_IN_PAGE = 10;
        /// <summary>
        /// Ticks are 100 ns each, so one second is 10,000,000 ticks, the same as
        /// TimeSpan.TicksPerSecond. For example, 2.5 s is 25,000,000 ticks.
        /// </summary>
        public const long SECONDTOTICKSCONVERTOR = 10000000;        
        public const int DEFAULT_INTEGER_TIMEVALUE = 0;
        //Defining default values in Page Layer
        public const ulong DEFAULT_PAGE_SIZE = 10;
        public const ulong DEFAULT_SAMPLING_INCREMENT = 1;
        /// <summary>
        /// Result offsets start at 1, not 0, so the first page begins with result 1.
        /// </summary>
        public const ulong DEFAULT_FROM_RESULT_OFFSET = 1;
        public const string APPLICATION_NAME = "SearchVault";
        /// <summary>
        /// Registry subkey path; the doubled backslashes become single separators in the runtime
        /// string.
        /// </summary>
        public const string REGISTRY_INSTALLATIONROOT = "Software\\PelveVel Systems\\DM2";

        /// <summary>
        /// 10,000 ticks per ms × 1000 × 60 × 60 × 24 = 864,000,000,000, equal to
        /// TimeSpan.TicksPerDay. Every operand is long, so the product does not overflow int
        /// arithmetic.
        /// </summary>
        public const long ONEDAYTICKS = TimeSpan.TicksPerMillisecond * 1000 * 60 * 60 * 24;

        /// <summary>
        /// The well-known Windows Null SID.
        /// </summary>
        public const string SID_NULL = "S-1-0-0";
        /// <summary>
        /// Kept as the string "-1", so it can be compared with app types held as text rather than
        /// with the int ids.
        /// </summary>
        public const string INVALIDAPPTYPE = "-1";
        /// <summary>
        /// Comma-separated field names; one entry joins two names with '/'.
        /// </summary>
        public const string DUPLICATEREMOVALTUPLE1 = "bsumclid,bsumurl/bsumlnks,bsumattname";

        //JOB Failed FSS - File State Set
        public const string FAILEDFILE = "2";
        /// <summary>
        /// These single-digit codes are separate from the multi-code lists below, which hold other
        /// values.
        /// </summary>
        public const string SUCCESSFULFILE = "1";

        /// <summary>
        /// Filled by the static constructor with four codes. The list is public and mutable, so an
        /// Add anywhere changes it for the whole process.
        /// </summary>
        public static List<string> JOBFAILEDFILESTATES;

        public static List<string> JOBSUCCESSFILESTATES;

        /// <summary>
        /// A multi-character token used as one separator; a value containing this sequence would be
        /// split at it.
        /// </summary>
        public const string BULK_INSERT_SEPARATOR = "CV0X12";

        //Query related constants
        public const string LEFT_PARANTHESIS = "(";
        public const string RIGHT_PARANTHESIS = ")";
        /// <summary>
        /// Query tokens: operator names are lowercase, while the match modes below are uppercase.
        /// </summary>
        public const string FILTER_OPERATOR = "filter";
        public const string STRING_OPERATOR = "string";
        public const string STRING_MODE = "mode";
        public const string PHRASE = "PHRASE";
        public const string ANY = "ANY";
        public const string ALL = "ALL";
        public const string INDEX_FIELD_DELIMITER = ":";
        public const string OPERAND_SEPARATOR = ",";
        /// <summary>
        /// ANDNOT is a single token, not AND followed by NOT.
        /// </summary>
        public const string BOOLEAN_AND = "AND";
        public const string BOOLEAN_OR = "OR";
        public const string BOOLEAN_ANDNOT = "ANDNOT";
        public const string BOOLEAN_NOT = "NOT";
        /// <summary>
        /// Boundary match names are lowercase and hyphenated, unlike the boolean operators.
        /// </summary>
        public const string BOUNDARY_MATCH_EQUALS = "equals";
        public const string BOUNDARY_MATCH_STARTSWITH = "starts-with";
        public const string BOUNDARY_MATCH_ENDSWITH = "ends-with";
        public const string RANGE = "range";
        public const string NOSINGLEINSTANCING = "NOSIS";

        public const string CLEAR_USER_CACHE = "DM2CleanUserCache";

        /// <summary>
        /// Runs before the first read of a non-const static member such as these lists. Const
        /// fields are inlined at compile time and do not trigger it. For example, reading
        /// JOBSUCCESSFILESTATES gives "12", "13", "14", with Count 3.
        /// </summary>
        static DM2Constants()
        {
            JOBFAILEDFILESTATES = new List<string>();
            JOBFAILEDFILESTATES.Add("10");
            JOBFAILEDFILESTATES.Add("11");
            JOBFAILEDFILESTATES.Add("15");
            JOBFAILEDFILESTATES.Add("16");
            JOBSUCCESSFILESTATES = new List<string>();
            JOBSUCCESSFILESTATES.Add("12");
            JOBSUCCESSFILESTATES.Add("13");
            JOBSUCCESSFILESTATES.Add("14");
        }
    }
    //End DM2Constants
    
    public struct AppTypeMapping
    {
        /// <summary>
        /// Holds a field name of APPTYPECONSTANTS as plain text. It is not derived from the field,
        /// so the two must be kept in step by hand.
        /// </summary>
        public string appTypeString;
        public int appTypeValue;

        /// <summary>
        /// Because this is a struct, copying an array element copies both the name and the id.
        /// </summary>
        public AppTypeMapping(string aTypeString, int aTypeValue)
        {
            appTypeString = aTypeString;
            appTypeValue = aTypeValue;
        }
    }
   
    /// <summary>
    /// Numeric application-type ids, declared out of numeric order; no two fields here share a
    /// value.
    /// </summary>
    public class APPTYPECONSTANTS
    {
        public const int UNUSED_CV_APPTYPE_8 = 8;
        public const int LEGACY_CV_APPTYPE_14 = 14;
        public const int UNUSED_CV_APPTYPE_35 = 35;
        public const int UNUSED_CV_APPTYPE_45 = 45;
        public const int CV_APPTYPE_MSEXCHANGE_MAILBOX = 54;
        public const int CV_APPTYPE_MSEXCHANGE_MAILBOX_ARCHIVER = 56;
        public const int UNUSED_CV_APPTYPE_57 = 57;
        public const int CV_EXCHANGE_PF_ARCHIVER = 82;
        public const int CV_APPTYPE_MS_EXCHANGE_ARCHIVER = 67;
        public const int UNUSED_CV_APPTYPE_68 = 68;
        public const int CV_APPTYPE_NOTES_DOC_DATA_MIGRATOR =  90;
        public const int CV_APPTYPE_LOTUSNOTES_DOC = 52;
        public const int UNUSED_CV_APPTYPE_1 = 1;
        public const int UNUSED_CV_APPTYPE_11 = 11;
        public const int CV_APPTYPE_NETWARE_FS = 12;

        public const int CV_APPTYPE_HPUX32_FS = 17;
        public const int UNUSED_CV_APPTYPE_18 = 18;
        public const int CV_APPTYPE_SOLARIS32_FS = 19;
        public const int UNUSED_CV_APPTYPE_20 = 20;
        public const int CV_APPTYPE_AIX_FS = 21;
        public const int CV_APPTYPE_LINUX_FS = 29;
        public const int CV_APPTYPE_WINDOWS_FILESYSTEM = 33;
        public const int LEGACY_CV_APPTYPE_XP64_BIT = 34;
        public const int CV_APPTYPE_UNIX_TRU64_FS_64 = 36;
        public const int LEGACY_CV_APPTYPE_WIN2003_32BIT = 42;
        public const int LEGACY_CV_APPTYPE_WIN2003_64BIT = 43;
        public const int CV_APPTYPE_MSEXCHANGE_DATABASE = 53;
        public const int CV_APPTYPE_MS_FILE_ARCHIVER = 58;
        public const int CV_APPTYPE_APPLEMAC_FS = 63;
        public const int CV_APPTYPE_SGI_FS = 64;
        public const int LEGACY_CV_APPTYPE_FILE_SHARE_ARCHIVER = 73;
        public const int CV_APPTYPE_FREE_BSD = 74;
        public const int CV_APPTYPE_LINUX_OES_FS = 86;
        public const int CV_APPTYPE_DPM_AGENT = 91;
        public const int CV_APPTYPE_MS_SHAREPOINTV2_DOC = 78;

        // Sharepoint Archiver
        public const int CV_APPTYPE_SPP_DATA_MIGRATOR = 89;
        public const int UNUSED_CV_APPTYPE_46 = 46;

        //CI data
        public const int CV_ONLINE_DATA = 93;

        public const int CV_APPTYPE_UNIX_FS_DATA_MIGRATOR = 66;
        public const int CV_APPTYPE_NAS_FS = 13;
        
        //online CI
        public const int CV_APPTYPE_OCI_EXCH_MB_IDA = 105;
        
        public const int CV_APPTYPE_WBA_IDA = 107;
        //Documentum
        public const int CV_APPTYPE_DOCUMENTUM_IDA = 128;
        public const int CV_APPTYPE_VIRTUAL_SERVER = 106;
        /// <summary>
        /// This id and the others from here to CV_APPTYPE_MSSQL appear in none of the AppTypes
        /// arrays, apart from CV_APPTYPE_CLOUD_APPS and the two OnePass ids.
        /// </summary>
        public const int CV_APPTYPE_GRANULAR_AD = 41;
        public const int CV_APPTYPE_MYSQL = 104;
        public const int CV_APPTYPE_POSTGRESS = 125;
        /// <summary>
        /// Static rather than const, so it can be reassigned at run time and cannot serve as a
        /// switch case label. The AppTypes arrays copy its value, 134, when they are built, so a
        /// later assignment does not reach them.
        /// </summary>
        public static int CV_APPTYPE_CLOUD_APPS = 134;
        public const int CV_APPTYPE_EXCHANGE_ONEPASS = 137;
        public const int CV_APPTYPE_NOTES_ONEPASS = 138;
        public const int CV_APPTYPE_RECALL_EML = 333;
        public const int CV_APPTYPE_ONLINE_DATA = 200;
        public const int CV_APPTYPE_SAP_HANA = 135;
        public const int CV_APPTYPE_ORACLE8 = 22;

        public const int CV_APPTYPE_MSSQL = 81;
    }
    
    /// <summary>
    /// Eight group ids numbered 1 to 8 in sequence.
    /// </summary>
    public class AppTypeGroups
    {
        public const int APPGRP_BACKEDUP_FILES = 1;
        public const int APPGRP_ARCHIVE_DOCS = 2;
        public const int APPGRP_BACKEDUP_DOCS = 3;
        public const int APPGRP_NOTES_MAILS = 4;
        public const int APPGRP_ARCHIVED_FILES = 5;
        public const int APPGRP_BACKEDUP_MAILS = 6;
        public const int APPGRP_ARCHIVED_MAILS = 7;
        public const int APPGRP_JOURNALED_MAILS = 8;
    }

    /// <summary>
    /// Each mapping names an APPTYPECONSTANTS field and takes its id from that field.
    /// </summary>
    public class AppTypes
    {

        /// <summary>
        /// Sixteen entries. It contains every id of the compliance, Exchange archived, Exchange
        /// backed-up and Notes lists below. It also holds 53, 137, 138 and 134, which appear in
        /// none of those smaller lists.
        /// </summary>
        public static AppTypeMapping[] EMAILAPPTYPEMAPPING = new AppTypeMapping[] {  
            new AppTypeMapping("UNUSED_CV_APPTYPE_8", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_8),  
            new AppTypeMapping("LEGACY_CV_APPTYPE_14", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_14), 
            new AppTypeMapping("UNUSED_CV_APPTYPE_35", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_35), 
            new AppTypeMapping("UNUSED_CV_APPTYPE_45", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_45),
            new AppTypeMapping("CV_APPTYPE_MSEXCHANGE_MAILBOX", APPTYPECONSTANTS.CV_APPTYPE_MSEXCHANGE_MAILBOX),
            new AppTypeMapping("CV_APPTYPE_MSEXCHANGE_MAILBOX_ARCHIVER", APPTYPECONSTANTS.CV_APPTYPE_MSEXCHANGE_MAILBOX_ARCHIVER),
            new AppTypeMapping("UNUSED_CV_APPTYPE_57", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_57),
            new AppTypeMapping("CV_APPTYPE_MS_EXCHANGE_ARCHIVER", APPTYPECONSTANTS.CV_APPTYPE_MS_EXCHANGE_ARCHIVER),
            new AppTypeMapping("UNUSED_CV_APPTYPE_68", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_68),
            new AppTypeMapping("CV_APPTYPE_NOTES_DOC_DATA_MIGRATOR", APPTYPECONSTANTS.CV_APPTYPE_NOTES_DOC_DATA_MIGRATOR),
            new AppTypeMapping("CV_EXCHANGE_PF_ARCHIVER", APPTYPECONSTANTS.CV_EXCHANGE_PF_ARCHIVER),
            new AppTypeMapping("CV_APPTYPE_LOTUSNOTES_DOC", APPTYPECONSTANTS.CV_APPTYPE_LOTUSNOTES_DOC),
            new AppTypeMapping("CV_APPTYPE_EXCHANGE_ONEPASS", APPTYPECONSTANTS.CV_APPTYPE_EXCHANGE_ONEPASS),
            new AppTypeMapping("CV_APPTYPE_NOTES_ONEPASS", APPTYPECONSTANTS.CV_APPTYPE_NOTES_ONEPASS),
            new AppTypeMapping("CV_APPTYPE_MSEXCHANGE_DATABASE", APPTYPECONSTANTS.CV_APPTYPE_MSEXCHANGE_DATABASE),
            new AppTypeMapping("CV_APPTYPE_CLOUD_APPS", APPTYPECONSTANTS.CV_APPTYPE_CLOUD_APPS),
            
        };

        /// <summary>
        /// Ids 67 and 68, both also in the email mapping.
        /// </summary>
        public static AppTypeMapping[] EMAILCOMPLIANCEARCHIVERAPPTYPEMAPPING = new AppTypeMapping[] {
            new AppTypeMapping("CV_APPTYPE_MS_EXCHANGE_ARCHIVER", APPTYPECONSTANTS.CV_APPTYPE_MS_EXCHANGE_ARCHIVER),
            new AppTypeMapping("UNUSED_CV_APPTYPE_68", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_68)            
        };

        /// <summary>
        /// Archived Exchange ids 45, 56, 57 and 82. Together with the backed-up list below (8, 14,
        /// 35, 54), they split eight email ids with no overlap.
        /// </summary>
        public static AppTypeMapping[] EXCHANGEMAILARCHIVEDAPPTYPES = new AppTypeMapping[] {  
            new AppTypeMapping("UNUSED_CV_APPTYPE_45", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_45),
            new AppTypeMapping("CV_APPTYPE_MSEXCHANGE_MAILBOX_ARCHIVER", APPTYPECONSTANTS.CV_APPTYPE_MSEXCHANGE_MAILBOX_ARCHIVER),
            new AppTypeMapping("UNUSED_CV_APPTYPE_57", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_57),
            new AppTypeMapping("CV_EXCHANGE_PF_ARCHIVER", APPTYPECONSTANTS.CV_EXCHANGE_PF_ARCHIVER)
        };

        public static AppTypeMapping[] EXCHANGEBACKEDUPAPPTYPES = new AppTypeMapping[] {  
           new AppTypeMapping("UNUSED_CV_APPTYPE_8", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_8),  
            new AppTypeMapping("LEGACY_CV_APPTYPE_14", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_14), 
            new AppTypeMapping("UNUSED_CV_APPTYPE_35", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_35),
            new AppTypeMapping("CV_APPTYPE_MSEXCHANGE_MAILBOX", APPTYPECONSTANTS.CV_APPTYPE_MSEXCHANGE_MAILBOX)
        };

        /// <summary>
        /// The two Notes ids, 90 and 52.
        /// </summary>
        public static AppTypeMapping[] LNARCHIVEDMAILAPPTYPES = new AppTypeMapping[] {  
            new AppTypeMapping("CV_APPTYPE_NOTES_DOC_DATA_MIGRATOR", APPTYPECONSTANTS.CV_APPTYPE_NOTES_DOC_DATA_MIGRATOR),
            new AppTypeMapping("CV_APPTYPE_LOTUSNOTES_DOC", APPTYPECONSTANTS.CV_APPTYPE_LOTUSNOTES_DOC)
        };

        /// <summary>
        /// Twenty-eight entries: the 20 of BACKEDUPFILESAPPTYPES, the 3 of ARCHIVEDFILESAPPTYPES,
        /// 78 and 46 from the backed-up document list, 89 from the archived document list, plus 106
        /// and 134, giving 20 + 3 + 2 + 1 + 2 = 28.
        /// </summary>
        public static AppTypeMapping[] FILEAPPTYPEMAPPING = new AppTypeMapping[] {  
            new AppTypeMapping("UNUSED_CV_APPTYPE_1", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_1),  
            new AppTypeMapping("UNUSED_CV_APPTYPE_11", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_11), 
            new AppTypeMapping("CV_APPTYPE_NETWARE_FS", APPTYPECONSTANTS.CV_APPTYPE_NETWARE_FS), 
            new AppTypeMapping("CV_APPTYPE_HPUX32_FS", APPTYPECONSTANTS.CV_APPTYPE_HPUX32_FS), 
            new AppTypeMapping("UNUSED_CV_APPTYPE_18", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_18),
            new AppTypeMapping("CV_APPTYPE_SOLARIS32_FS", APPTYPECONSTANTS.CV_APPTYPE_SOLARIS32_FS),
            new AppTypeMapping("UNUSED_CV_APPTYPE_20", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_20),
            new AppTypeMapping("CV_APPTYPE_AIX_FS", APPTYPECONSTANTS.CV_APPTYPE_AIX_FS), 
            new AppTypeMapping("CV_APPTYPE_LINUX_FS", APPTYPECONSTANTS.CV_APPTYPE_LINUX_FS),
            new AppTypeMapping("CV_APPTYPE_WINDOWS_FILESYSTEM", APPTYPECONSTANTS.CV_APPTYPE_WINDOWS_FILESYSTEM),
            new AppTypeMapping("LEGACY_CV_APPTYPE_XP64_BIT", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_XP64_BIT),
            new AppTypeMapping("CV_APPTYPE_UNIX_TRU64_FS_64", APPTYPECONSTANTS.CV_APPTYPE_UNIX_TRU64_FS_64), 
            new AppTypeMapping("LEGACY_CV_APPTYPE_WIN2003_32BIT", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_WIN2003_32BIT),
            new AppTypeMapping("LEGACY_CV_APPTYPE_WIN2003_64BIT", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_WIN2003_64BIT),
            new AppTypeMapping("CV_APPTYPE_MS_FILE_ARCHIVER", APPTYPECONSTANTS.CV_APPTYPE_MS_FILE_ARCHIVER),            
            new AppTypeMapping("CV_APPTYPE_APPLEMAC_FS", APPTYPECONSTANTS.CV_APPTYPE_APPLEMAC_FS),
            new AppTypeMapping("CV_APPTYPE_SGI_FS", APPTYPECONSTANTS.CV_APPTYPE_SGI_FS),            
            new AppTypeMapping("LEGACY_CV_APPTYPE_FILE_SHARE_ARCHIVER", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_FILE_SHARE_ARCHIVER), 
            new AppTypeMapping("CV_APPTYPE_FREE_BSD", APPTYPECONSTANTS.CV_APPTYPE_FREE_BSD), 
            new AppTypeMapping("CV_APPTYPE_LINUX_OES_FS", APPTYPECONSTANTS.CV_APPTYPE_LINUX_OES_FS),
            new AppTypeMapping("CV_APPTYPE_DPM_AGENT", APPTYPECONSTANTS.CV_APPTYPE_DPM_AGENT),
            new AppTypeMapping("CV_APPTYPE_MS_SHAREPOINTV2_DOC", APPTYPECONSTANTS.CV_APPTYPE_MS_SHAREPOINTV2_DOC),
            new AppTypeMapping("CV_APPTYPE_SPP_DATA_MIGRATOR", APPTYPECONSTANTS.CV_APPTYPE_SPP_DATA_MIGRATOR),
            new AppTypeMapping("UNUSED_CV_APPTYPE_46", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_46),
            new AppTypeMapping("CV_APPTYPE_UNIX_FS_DATA_MIGRATOR", APPTYPECONSTANTS.CV_APPTYPE_UNIX_FS_DATA_MIGRATOR),
            new AppTypeMapping("CV_APPTYPE_NAS_FS", APPTYPECONSTANTS.CV_APPTYPE_NAS_FS),
            new AppTypeMapping("CV_APPTYPE_VIRTUAL_SERVER", APPTYPECONSTANTS.CV_APPTYPE_VIRTUAL_SERVER),
            new AppTypeMapping("CV_APPTYPE_CLOUD_APPS", APPTYPECONSTANTS.CV_APPTYPE_CLOUD_APPS),
        };

        /// <summary>
        /// The NAS id 13 also appears in both the full and the backed-up file lists, so the lists
        /// overlap by design.
        /// </summary>
        public static AppTypeMapping[] NASFILEAPPTYPES = new AppTypeMapping[]{
            new AppTypeMapping("CV_APPTYPE_NAS_FS", APPTYPECONSTANTS.CV_APPTYPE_NAS_FS),
        };

        /// <summary>
        /// Ids 58, 73 and 66; none of them is in BACKEDUPFILESAPPTYPES.
        /// </summary>
        public static AppTypeMapping[] ARCHIVEDFILESAPPTYPES = new AppTypeMapping[] {  
            new AppTypeMapping("CV_APPTYPE_MS_FILE_ARCHIVER", APPTYPECONSTANTS.CV_APPTYPE_MS_FILE_ARCHIVER), 
            new AppTypeMapping("LEGACY_CV_APPTYPE_FILE_SHARE_ARCHIVER", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_FILE_SHARE_ARCHIVER),
            new AppTypeMapping("CV_APPTYPE_UNIX_FS_DATA_MIGRATOR", APPTYPECONSTANTS.CV_APPTYPE_UNIX_FS_DATA_MIGRATOR)
        };

        /// <summary>
        /// Twenty ids, all also present in FILEAPPTYPEMAPPING.
        /// </summary>
        public static AppTypeMapping[] BACKEDUPFILESAPPTYPES = new AppTypeMapping[] {  
            new AppTypeMapping("UNUSED_CV_APPTYPE_1", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_1),  
            new AppTypeMapping("UNUSED_CV_APPTYPE_11", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_11), 
            new AppTypeMapping("CV_APPTYPE_NETWARE_FS", APPTYPECONSTANTS.CV_APPTYPE_NETWARE_FS), 
            new AppTypeMapping("CV_APPTYPE_HPUX32_FS", APPTYPECONSTANTS.CV_APPTYPE_HPUX32_FS), 
            new AppTypeMapping("UNUSED_CV_APPTYPE_18", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_18),
            new AppTypeMapping("CV_APPTYPE_SOLARIS32_FS", APPTYPECONSTANTS.CV_APPTYPE_SOLARIS32_FS),
            new AppTypeMapping("UNUSED_CV_APPTYPE_20", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_20),
            new AppTypeMapping("CV_APPTYPE_AIX_FS", APPTYPECONSTANTS.CV_APPTYPE_AIX_FS), 
            new AppTypeMapping("CV_APPTYPE_LINUX_FS", APPTYPECONSTANTS.CV_APPTYPE_LINUX_FS),
            new AppTypeMapping("CV_APPTYPE_WINDOWS_FILESYSTEM", APPTYPECONSTANTS.CV_APPTYPE_WINDOWS_FILESYSTEM),
            new AppTypeMapping("LEGACY_CV_APPTYPE_XP64_BIT", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_XP64_BIT),
            new AppTypeMapping("CV_APPTYPE_UNIX_TRU64_FS_64", APPTYPECONSTANTS.CV_APPTYPE_UNIX_TRU64_FS_64), 
            new AppTypeMapping("LEGACY_CV_APPTYPE_WIN2003_32BIT", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_WIN2003_32BIT),
            new AppTypeMapping("LEGACY_CV_APPTYPE_WIN2003_64BIT", APPTYPECONSTANTS.LEGACY_CV_APPTYPE_WIN2003_64BIT),            
            new AppTypeMapping("CV_APPTYPE_APPLEMAC_FS", APPTYPECONSTANTS.CV_APPTYPE_APPLEMAC_FS),
            new AppTypeMapping("CV_APPTYPE_SGI_FS", APPTYPECONSTANTS.CV_APPTYPE_SGI_FS),             
            new AppTypeMapping("CV_APPTYPE_FREE_BSD", APPTYPECONSTANTS.CV_APPTYPE_FREE_BSD), 
            new AppTypeMapping("CV_APPTYPE_LINUX_OES_FS", APPTYPECONSTANTS.CV_APPTYPE_LINUX_OES_FS),
            new AppTypeMapping("CV_APPTYPE_DPM_AGENT", APPTYPECONSTANTS.CV_APPTYPE_DPM_AGENT),
            new AppTypeMapping("CV_APPTYPE_NAS_FS", APPTYPECONSTANTS.CV_APPTYPE_NAS_FS),
        };

        public static AppTypeMapping[] SPARCHIVEDDOCSAPPTYPES = new AppTypeMapping[] {  
            new AppTypeMapping("CV_APPTYPE_SPP_DATA_MIGRATOR", APPTYPECONSTANTS.CV_APPTYPE_SPP_DATA_MIGRATOR),
        };

        /// <summary>
        /// Ids 78 and 46; the archived counterpart above holds only 89.
        /// </summary>
        public static AppTypeMapping[] SPBACKEDUPDOCSAPPTYPES = new AppTypeMapping[] {  
            new AppTypeMapping("CV_APPTYPE_MS_SHAREPOINTV2_DOC", APPTYPECONSTANTS.CV_APPTYPE_MS_SHAREPOINTV2_DOC), 
            new AppTypeMapping("UNUSED_CV_APPTYPE_46", APPTYPECONSTANTS.UNUSED_CV_APPTYPE_46)
        };

        //These are the ApplicationTypes present in CI Index
        public static AppTypeMapping[] ONLINECIDATA = new AppTypeMapping[] {
            new AppTypeMapping("CV_ONLINE_DATA", APPTYPECONSTANTS.CV_ONLINE_DATA)            
        };

        /// <summary>
        /// This array and the two below each hold one id (105, 107, 128) that appears in no other
        /// mapping.
        /// </summary>
        public static AppTypeMapping[] ONLINE_EXCHANGE_CI = new AppTypeMapping[] {
            new AppTypeMapping("CV_APPTYPE_OCI_EXCH_MB_IDA", APPTYPECONSTANTS.CV_APPTYPE_OCI_EXCH_MB_IDA)
        };

        public static AppTypeMapping[] WBA = new AppTypeMapping[] {
            new AppTypeMapping("CV_APPTYPE_WBA_IDA", APPTYPECONSTANTS.CV_APPTYPE_WBA_IDA)
        };

        public static AppTypeMapping[] DOCUMENTUM = new AppTypeMapping[] {
            new AppTypeMapping("CV_APPTYPE_DOCUMENTUM_IDA", APPTYPECONSTANTS.CV_APPTYPE_DOCUMENTUM_IDA)
        };
        
    }
}
