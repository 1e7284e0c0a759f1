namespace ELMEDEX_Business
{
    /// <summary>
    /// The program's shared state: the open input and file, the licence and start-up flags, and
    /// what the windows hand on to each other.
    /// </summary>
    public static class clsCommon
    {
        public static bool IsDemo { get; set; }
        public static bool IsWarning { get; set; }
        public static bool IsFormComplete { get; set; }
        public static bool IsOpen { get; set; }
        public static bool IsValueChanged { get; set; }
        public static bool IsReleaseForCysaRio { get; set; }
        public static int AnalType { get; set; }
        public static int CysaRioLicenceResult { get; set; }
        public static string File { get; set; }
        public static string CompanyName { get; set; }
        public static clsSerialize Pile { get; set; }
        public static PilerersTmp PilerersTmp { get; set; } = new PilerersTmp();
    }
}
