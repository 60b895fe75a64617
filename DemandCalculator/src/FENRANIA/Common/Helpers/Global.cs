using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.Common.Helpers
{
    /// <summary>
    /// Application-wide state: the profile of the signed-in user, null until one is loaded.
    /// </summary>
    public static class Global
    {
        public static UserProfile CurrentUserProfile { get; set; }
    }
}
