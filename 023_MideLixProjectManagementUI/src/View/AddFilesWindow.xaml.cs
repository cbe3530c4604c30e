/*
 * Window code-behind whose closing handler asks the bound view model to cancel an unfinished add
 * of files, so unwanted changes get reverted.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.View;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public partial class AddFilesWindow : Window
{
    public AddFilesWindow()
    {
        InitializeComponent();
    }
    
    // ReSharper disable once InconsistentNaming
    private void Window_Closing(object sender, CancelEventArgs e)
    {
        // Does nothing when DataContext is null or another type, or when nothing needs reverting.
        if (DataContext is AddFilesWindowViewModel viewModel && viewModel.ChangesNeedReverting)
        {
            viewModel.CancelAddFiles();
        }
    }
}
