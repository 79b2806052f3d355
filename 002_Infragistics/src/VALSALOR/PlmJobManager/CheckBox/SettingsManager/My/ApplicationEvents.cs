namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My
{
    internal partial class MyApplication
    {
        /// <summary>
        /// The job-server library that loads the server settings resolves the base name and the
        /// command line from the Unity container, so they are registered before the main form.
        /// </summary>
        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs eventArgs)
        {
            VALSALOR.PlmJobManager.JobServer.GlobalInststances.MyApplBase_TP = "JobManagerV2";
            VALSALOR.PlmJobManager.JobServer.GlobalInststances.MyAppl_CommandLineArgs = this.CommandLineArgs;
            return base.OnStartup(eventArgs);
        }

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
