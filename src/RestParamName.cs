/*
 * Names the query parameters accepted by REST handlers, grouped by feature, and keeps a private
 * map from upper-case friendly names to the real parameter names.
 */
using System;
using System.Collections.Generic;

namespace DalteTo
{
    public struct RestParamName
    {
        public const String REPLACE_IMAGE = "replaceimg";
        public const String SEARCH_KEYWORD = "keyword";
        public const string CLOUD_ID = "cloudId";
        public const string RETURN_TYPE = "returnType";
        public const string ATTACHMENT_ID = "attachmentId";
        public const string ENGINE_NAME = "engineName";
        public const string IS_THUMBNAIL_REQUEST = "isThumbnailReq";
        public const string ARCHIVE_FILE_ID = "afileid";
        /// <summary>
        /// ccn and ccid are distinct parameter names; CCID is the one exposed as COMMCELL_ID in the
        /// friendly map.
        /// </summary>
        public const string CCN = "ccn";
        public const string CCID = "ccid";
        /// <summary>
        /// The wire name differs from the constant name: SUBCLIENT_ID is sent as apid, and
        /// MODIFIED_TIME below as mtm.
        /// </summary>
        public const string SUBCLIENT_ID = "apid";
        public const string MODIFIED_TIME = "mtm";
        public const string ITEM_PATH = "docUrl";
        public const string ITEM_SIZE = "itemSize";
        public const string CLIENT_ID = "clientid";
        public const string GET_FULL_IMAGE = "getFullImage";
        public const string EXPECTED_MIME_TYPE = "returnMimeType";
        public const string DELEGATE_NAME = "delegateName";

        // User and Group AD Search related constants
        public const string DOMAIN_NAME = "domain";
        public const string GET_DOMAIN_USERS = "getDomainUsers";
        public const string GET_CC_USERS = "getCommCellUsers";
        public const string GET_DOMAIN_GROUPS = "getDomainGroups";
        public const string GET_CC_GROUPS = "getCommCellGroups";
        public const string SEARCH_ON_SMTP = "searchOnSmtp";
        public const string SEARCH_ON_DISPLAY_NAME = "searchOnDisplayName";
        public const string SEARCH_ON_ALIAS_NAME = "searchOnAliasName";
        public const string IGNORE_SMTP_RULE = "ignoreSmtpRule";
        public const string INCLUDE_DISABLED_ACCOUNTS = "includeDisabledAccounts";
        public const string EXACT_MATCH = "exactMatch";
        public const string FETCH_ONLY_CI_ENABLED_POLICIES = "getOnlyCIEnabledPolicies";
        /// <summary>
        /// Paging pairs startIndex with pageSize; sorting pairs sortBy with sortDirection.
        /// </summary>
        public const string PAGING_OFFSET = "startIndex";
        public const string PAGE_SIZE = "pageSize";
        public const string SORT_COLUMN = "sortBy";
        public const string SORT_DIRECTION = "sortDirection";

        /// <summary>
        /// Download center delete options, sent as softDeletePkg and proceedOnFailure.
        /// </summary>
        public const string DOWNLOAD_CENTER_SOFT_DELETE_PACKAGE = "softDeletePkg";
        public const string DOWNLOAD_CENTER_DELETE_PROCEED_ON_FAILURE = "proceedOnFailure";

        public const string IS_CASE_MANAGER_EXPORT = "isExport";
        
        // Get single case using caseId
        public const string GET_SINGLE_CASE = "caseId";

        //List of case ids to be queried
        public const string CASE_ID_LIST = "caseIdList";

        public const string ORDER_BY = "orderBy";

        public const string VIEW_ALL_COMMANDS = "viewAll";

        public const string APP_TYPE = "appType";

        public const string JOB_ID = "jobId";

        public const string GET_ORGANIZATION_USERS = "getOrganizationUsers";

        public const string ON_DEMAND_AFILE_OFFSET = "afOffset";

        // For Content Viewer
        public const string INCLUDE_DELETED_ITEMS = "INCLUDE_DELETED_ITEMS";

        /// <summary>
        /// Unlike most names here, the Content Viewer names are upper case and equal to their
        /// constant names, e.g. FROM_FIELD sends FROM_FIELD.
        /// </summary>
        public const string INCLUDE_CURRENT_ITEM = "INCLUDE_CURRENT_ITEM";

        public const string RETURN_FROM_TOP_TO_BOTTOM = "RETURN_FROM_TOP_TO_BOTTOM";

        public const string FROM_FIELD = "FROM_FIELD";

        public const string TO_FIELD = "TO_FIELD";

        // For Content Viewer Ends

        ///<summary>
        /// A dictionary of derived friendly names
        /// with key as the friendly name and value
        /// as the actual parameter
        ///</summary>
        private static Dictionary<string, string> DotXFriendlyToActualArgument
            = new Dictionary<string, string>();

        /// <summary>
        /// Fills the friendly-name map; const fields are copied into callers at build time, so
        /// reading them never triggers this constructor, only touching the static dictionary does.
        /// Keys use the default ordinal comparer, so lookups are case-sensitive.
        /// </summary>
        static RestParamName()
        {
            // Indexer assignment overwrites a key set twice instead of throwing as Add would; each
            // of the six keys here is set once.
            DotXFriendlyToActualArgument["SEARCH_KEYWORD"] = SEARCH_KEYWORD;
            // Friendly key and constant name differ here: COMMCELL_ID maps to CCID, whose value is
            // ccid.
            DotXFriendlyToActualArgument["COMMCELL_ID"] = CCID;
            DotXFriendlyToActualArgument["SUBCLIENT_ID"] = SUBCLIENT_ID;
            DotXFriendlyToActualArgument["MODIFIED_TIME"] = MODIFIED_TIME;
            DotXFriendlyToActualArgument["ITEM_PATH"] = ITEM_PATH;
            DotXFriendlyToActualArgument["CLIENT_ID"] = CLIENT_ID;
        }
    }
}
