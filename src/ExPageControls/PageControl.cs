using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
    /// <summary>
    /// STOP is member 0, so an unset ScopeMode reads as STOP.
    /// </summary>
    public enum ScopeMode
    {
        STOP,
        NORMAL,
        AUTO,
        SINGLE,
    }

    /// <summary>
    /// Tabbed is 0 and is the value of an unset HostMode.
    /// </summary>
    public enum HostMode
    {
        Tabbed,
        Floating,
        DockedLeft,
        DockedRight,
        DockedTop,
        DockedBottom,
        FreeFloating,
    }

    /// <summary>
    /// Write is the only command; handlers receive its payload as an untyped value.
    /// </summary>
    public enum PageControlCommand
    {
        Write
    }

    /// <summary>
    /// Member values are implicit positions from 0, so inserting or reordering members renumbers
    /// every later one, including END.
    /// </summary>
    public enum PageControlProperty
    {
        IsModified, FileName, ControlAdded, ControlRemoved, IsEditMode, IsVisible, IsTabVisible, IsEnabled, IsDetailMode, Name,
        Description, ToolTip, IsDetail, IsListable, GroupOrder, Location, Size, Anchor, Text, Title, Font, BackColor, ForeColor,
        BorderStyle, IsVariableText, IsVariableTitle, Variable, AutoUpdate, Refreshable, FastRefresh, ModifiedColor, ReadOnly,
        DisplayScale, DisplayFormat, Scale, Offset, DropDownStyle, CheckAlign, Pattern, AutoUpdateBit, Mask, Appearance,
        ContentAlignment, AutoCheck, TextAlign, FlatStyle, Minimum, Maximum, Nsegments, TickStyle, TicksPerSegment, VariableList,
        MatchAnyBit, ShowUnmatchedValues, Horizontal, GradientMode, StartColor, EndColor, Centered, OnColor, OffColor, Blink,
        Delay, Circular, Solid, Gradient, AutoScroll, IsApplicationPage, Designer, FloatLocation, FloatSize, DockSize, FormBorderStyle,
        ShowTitleBar, MinimizeBox, MaximizeBox, StartPosition, HostMode, ActionStep, Alignment, Multiline, ShowToolBar, ShowStatusBar,
        ShowGrid, ShowLegend, InitialMode, InitialVariable, DataBufferSize, Timebase, TriggerChannel, TriggerVariable, TriggerName,
        TriggerScaleName, TriggerLevel, FallingEdge, TraceLineWidth, GridLineWidth, TitleColor, TitleBackgroundColor, PlotBackgroundColor,
        GridColor, LegendColor, GridOpacity, LegendOpacity, ChannelName, ChannelVscale, ChannelVoffset, ChannelVariable,
        ChannelScale, Vscale, Voffset, Hide, DisplayValue, Color, Variable1, Variable2, Variable3, Variable4, Color1, Color2,
        Color3, Color4, ScaleCount, IsVariables, IsName, AutoScaling, HighSpeed, SampleRate, TimeBase, Validation,
        /// <summary>
        /// END stays last; add new properties above it.
        /// </summary>
        END
    }

    public delegate void PageControlCommandEventHandler(PageControl sender, PageControlCommand command, object value);
    public delegate void PageControlPropertyChangedEventHandler(PageControl sender, PageControlProperty property,
        object newValue, bool isXmlProperty);
}
