using System.Reflection;
using System.Windows;
using GardaTec.Resources;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : Window
    {
        /// <summary>
        /// Shows the product's name and version, taken from this assembly.
        /// </summary>
        public AboutDialog()
        {
            InitializeComponent();

            AssemblyName product = Assembly.GetExecutingAssembly().GetName();
            Title = ProductResources.AboutPrefix + " " + product.Name;
            _productText.Text = product.Name + " " + product.Version;
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
