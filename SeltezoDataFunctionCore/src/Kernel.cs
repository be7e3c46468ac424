namespace Seltezo.DataFunctionCore.Util
{
    /// <summary>
    /// What the shared code needs to know about the application it runs in.
    /// </summary>
    public static class Kernel
    {
        /// <summary>
        /// Set by the web add-in when it registers its tools; the workflow server is then told the
        /// login comes from the web player.
        /// </summary>
        public static bool IsWebPlayer { get; set; }
    }
}
