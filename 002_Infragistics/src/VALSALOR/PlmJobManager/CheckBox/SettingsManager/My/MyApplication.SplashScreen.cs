namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My
{
    internal partial class MyApplication
    {
        /// <summary>
        /// The application shows SplashScreen while the main form is made and loads.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        protected override void OnCreateSplashScreen()
        {
            this.SplashScreen = MyProject.Forms.SplashScreen;
        }
    }
}
