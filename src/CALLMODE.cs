namespace DalteTo
{
    /// <summary>
    /// How CVWebConf is called: from the web server, or from a service.
    /// </summary>
    public enum CALLMODE
    {
        WEBMODE,
        SERVICEMODE
    }
}
