using System.Windows;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Shows the main window and its first page; nothing else navigates to it.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            ApplicationController.Initialize();
            ApplicationController.Current.MainWindow.Show();
            ApplicationController.Current.AppStatus = AppStatus.WelcomeViewName;
        }
    }
}
