namespace EvnoTec.Windows
{
    /// <summary>
    /// HostService stays null until a host sets it, for example ComponentHostService.Init.
    /// </summary>
    public static class ComponentManager
    {
        /// <summary>
        /// The services of the application that hosts the ribbon components.
        /// </summary>
        public static IComponentHostService HostService { get; set; }
    }
}
