namespace DalteTo
{
    /// <summary>
    /// Reference CVEntity.DM2Cache and DM2CacheConstants.h.
    /// Static class to hold information about the DM2Cache
    /// </summary>
    public class DM2CacheInfo
    {
        /// <summary>
        /// Column name of DM2Cache Directory in DM
        /// </summary>
        public const string DM2CACHE_ATTRNAME = "attrName";

        /// <summary>
        /// Column value of DM2Cache Directory in DM
        /// </summary>
        public const string DM2CACHE_ATTRVALUE = "attrVal";

        /// <summary>
        /// Table holding DM2Cache information
        /// </summary>
        public const string DM2CACHE_TABLE = "APP_ClientProp";

        /// <summary>
        /// Value of property name in table APP_ClientProp 
        /// holding DM2Cache directory value. 
        /// </summary>
        public const string DM2CACHE_DIRECTORY = "DM2Cache Directory";


       /// <summary>
        /// Value of property name in table APP_ClientProp 
        /// holding DM2Cache directory username (if DM2Cache 
        /// directory resides in a UNC path).
        /// </summary>
        public const string DM2CACHE_DIR_USERNAME = "DM2Cache Dir Username";


        /// <summary>
        /// Value of property name in table APP_ClientProp 
        /// holding DM2Cache directory password (if DM2Cache 
        /// directory resides in a UNC path).
        /// </summary>
        public const string DM2CACHE_DIR_PASSWORD = "DM2Cache Dir Password";

        /// <summary>
        /// Column in APP_ClientComponent corresponding to id of row.
        /// This will be necessary if SDIS is running on a different CommServe 
        /// than where the DM2Cache information is present.
        /// </summary>
        public const string DM2CACHE_COMPONENT_NAME_ID = "componentNameId";

        /// <summary>
        /// Maximum Number of attempts (on a mapped drive path) to access
        /// the cache volume
        /// </summary>
        public const int MAX_RETRY_CLIENT = 10;

        /// <summary>
        /// Maximum Number of attempts (on a UNC path) to access
        /// the cache volume
        /// </summary>
        public const int MAX_RETRY_UNC = 20;

        /// <summary>
        /// Directory Name of online data preview cache.
        /// Equivalent of DM2CacheConstants::kOnlinePreviewCachePath.
        /// </summary>
        public const string ONLINE_DATA_PREVIEW_CACHE = "OnlinePreviewCache";

    }
}
