/*
 * Hosts the main view and binds it to the injected view model through DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.Logging;

namespace MultiTermExporter;

public partial class MainWindow : Window
{
    public MainWindow(MainViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
