/*
 * Runs at application startup: builds a LINQ to SQL data context from the configured DalsaRio
 * connection string and opens a StatistikaWindow with it.
 */
using System.Configuration;
using System.Windows;

namespace DalsaRio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // If the configuration has no DalsaRio entry, ConnectionStrings returns null and this
            // line throws.
            DalsaRioDataContext dc = new DalsaRioDataContext(ConfigurationManager.ConnectionStrings["DalsaRio"].ConnectionString);
            new StatistikaWindow(dc).Show();
        }
    }
}
