/*
 * Provides a text column that starts collapsed and carries two extra values: HeaderCaptionList, a
 * list of header captions, and ListBindingName, a string. Replacing HeaderCaptionList raises the
 * internal HeaderCaptionListChanged event, with the column as sender, for listeners inside the
 * assembly.
 */
#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Ralsatra.Theme.Controls
{
    public class DataGridTextListColumn : System.Windows.Controls.DataGridTextColumn
    {
        public static readonly DependencyProperty HeaderCaptionListProperty = DependencyProperty.Register(
          "HeaderCaptionList", typeof(List<object>), typeof(DataGridTextListColumn), new PropertyMetadata(OnHeaderCaptionListChanged));

        /// <summary>
        /// ListBindingName has no metadata, so it defaults to null and runs no callback when it
        /// changes.
        /// </summary>
        public static readonly DependencyProperty ListBindingNameProperty = DependencyProperty.Register(
                                                        "ListBindingName", typeof(string), typeof(DataGridTextListColumn), null);

        public DataGridTextListColumn()
        {
            // The column stays hidden until something sets Visibility.
            Visibility = Visibility.Collapsed;
        }
        
        internal event EventHandler<EventArgs> HeaderCaptionListChanged;

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "AB: This property must be set from the ResultTableDataGrid.")]
        public List<object> HeaderCaptionList
        {
            get { return (List<object>)GetValue(HeaderCaptionListProperty); }
            set { SetValue(HeaderCaptionListProperty, value); }
        }

        /// <summary>
        /// This runs only when HeaderCaptionList receives a different list object. Adding items to
        /// the current list changes no property value, so it raises nothing.
        /// </summary>
        private static void OnHeaderCaptionListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var curObj = d as DataGridTextListColumn;
            var eh = curObj.HeaderCaptionListChanged;

            if (null != eh)
            {
                eh(d, EventArgs.Empty);
            }
        }

        public string ListBindingName
        {
            get { return (string)GetValue(ListBindingNameProperty); }
            set { SetValue(ListBindingNameProperty, value); }
        }
    }
}
