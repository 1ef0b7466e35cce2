namespace DM_Tools.Game_Master_Tools
{
    /// <summary>
    /// must have somewhere for app settings
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// The class has no fields, so this constructor sets nothing.
        /// </summary>
        public Settings()
        {
        }
    }
}
