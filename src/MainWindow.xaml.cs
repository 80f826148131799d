/*
 * Builds the main window from its XAML through InitializeComponent.
 */
using System.Windows;

namespace LucidWPF
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
