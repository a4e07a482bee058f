namespace telmeren.Ikelo.ConfigUpdate
{
    /// <summary>
    /// Splash screen that also lists telmeren.Ikelo.dll among its dependencies.
    /// </summary>
    public class SplashScreen : telmeren.Winforms.SplashScreen
    {
        public SplashScreen()
        {
            dependencies.Add("telmeren.Ikelo.dll");
            logo = Properties.Resources.icon;
        }
    }
}
