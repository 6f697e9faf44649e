/*
 * A lookless WPF control that exposes a work table and a selected socket as dependency properties
 * for templates and bindings. Its constructor sets the default style key once per type and gives
 * each instance fresh empty objects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

namespace DraviTec.CoreApp.Controls.UserControls.WorkTableControl
{
    [TemplatePart(Name = "PART_ToggleButton", Type = typeof(ToggleButton))]
	public class WorkTableAbstract : Control
	{
	    public static readonly DependencyProperty WorkTableProperty = DependencyProperty.Register("WorkTable", typeof(WorkTableTO), typeof(WorkTableAbstract));

	    public static readonly DependencyProperty SelectedSocketProperty = DependencyProperty.Register("SelectedSocket", typeof(SocketTO), typeof(WorkTableAbstract));

		public WorkTableAbstract()
		{
			// After the first override the default is non-null, so this check keeps later
			// instances from calling OverrideMetadata again, which WPF rejects for a type already
			// registered.
			if (FrameworkElement.DefaultStyleKeyProperty.GetMetadata(typeof(WorkTableAbstract)).DefaultValue == null)
			{
				FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WorkTableAbstract), new FrameworkPropertyMetadata(typeof(WorkTableAbstract)));
			}

		    // These are local values, so they take precedence over style setters for these
		    // properties.
		    WorkTable = new WorkTableTO();
		    SelectedSocket = new SocketTO();
		}

	    public WorkTableTO WorkTable
	    {
	        get { return GetValue(WorkTableProperty) as WorkTableTO; }
	        set { SetValue(WorkTableProperty, value); }
	    }

	    public SocketTO SelectedSocket
	    {
	        get { return GetValue(SelectedSocketProperty) as SocketTO; }
	        set { SetValue(SelectedSocketProperty, value); }
	    }
	}
}
