using System.Windows;

namespace LucidWPF
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The window declares no content of its own.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
