namespace Mimerex.Hd.HdGlobal
{
    /// <summary>
    /// Numbers of the licence modules that the Service Desk asks the activation key for.
    /// </summary>
    public static class ModuleId
    {
        public const int Asset = 1253;
        public const int ServiceDesk = 1443;
        public const int ServiceDeskCombined = 428;
        public const int SWLibMod = 165;
    }
}
