/*
 * Shows combined analysis statistics in a window whose data grid gets one extra column for each
 * percent-range header in the model. SetData makes the model the DataContext, then inserts
 * template columns starting at grid position 6, in header order. Each cell binds to the row's
 * PercentRanges entry keyed by that header's text. Pressing Escape closes the window.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.View.Statistics;

[ExcludeFromCodeCoverage]
public partial class CombinedAnalysisStatisticsWindow : DisplayWindow, IWindow<ICombinedAnalysisStatisticsWindowModel>
{
    private ICombinedAnalysisStatisticsWindowModel _model;

    public CombinedAnalysisStatisticsWindow(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        InitializeComponent();
        // PreviewKeyDown tunnels from the window down, so Escape reaches this handler before a
        // focused child such as the grid can handle it.
        PreviewKeyDown += HandleEsc;
    }

    private void HandleEsc(object sender, KeyEventArgs e)
    {
        // Handle Escape key to close the window.
        if (e.Key == Key.Escape)
        {
            Close();
        }
    }

    public void SetData(ICombinedAnalysisStatisticsWindowModel model)
    {
        _model = model;
        DataContext = model;

        // Dynamically add columns after 6th column
        AddDynamicColumns();
    }

    private void AddDynamicColumns()
    {
        // With headers "A" and "B", the columns land at positions 6 and 7, and any fixed columns
        // after position 5 shift right. The grid must already hold at least six columns, or Insert
        // throws.
        var insertIndex = 6;
        foreach (var percentRangeHeader in _model.PercentRangeHeaders)
        {
            AddCustomColumn(percentRangeHeader, insertIndex);
            insertIndex++;
        }
    }

    private void AddCustomColumn(string headerText, int index)
    {
        var dataGridColumn = new DataGridTemplateColumn { Width = DataGridLength.Auto };

        // Create header with TextBlock
        var textBlock = new TextBlock
        {
            Text = headerText
        };
        textBlock.SetResourceReference(StyleProperty, "Garletor.TextBlock.GenericTextStyle");
        // Marks the header TextBlock as a column header for UI automation clients.
        AutomationProperties.SetIsColumnHeader(textBlock, true);
        dataGridColumn.Header = textBlock;

        // Create cell template with TextBlock
        var dataTemplate = new DataTemplate();
        // The template is built in code so that each column can carry its own header-specific
        // binding.
        var textElementFactory = new FrameworkElementFactory(typeof(TextBlock));
        // The header text becomes the indexer key, so header "A" shows each row's
        // PercentRanges["A"] value.
        textElementFactory.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding($"PercentRanges[{headerText}]"));
        textElementFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
        textElementFactory.SetValue(MarginProperty, new Thickness(5));
        textElementFactory.SetResourceReference(StyleProperty, "TextBlock_TotalBoldStyle");

        dataTemplate.VisualTree = textElementFactory;
        dataGridColumn.CellTemplate = dataTemplate;

        // Insert column
        StatsGrid.Columns.Insert(index, dataGridColumn);
    }
}
