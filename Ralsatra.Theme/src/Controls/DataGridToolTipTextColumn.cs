using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// Text column whose cells trim overflowing text with an ellipsis and show the full value in a
    /// tooltip.
    /// </summary>
    public class DataGridToolTipTextColumn : DataGridTextColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // Generate the standard TextBlock.
            var textBlock = (TextBlock)base.GenerateElement(cell, dataItem);

            // Clear error template that might be applied for failed validation rules.
            Validation.SetErrorTemplate(textBlock, null);

            // Enable the TextBlock's behavior for text ellipsis
            textBlock.TextTrimming = TextTrimming.CharacterEllipsis;

            // Bind ToolTip of TextBlock to same Binding as for TextBlock itself.
            ApplyBinding(textBlock, FrameworkElement.ToolTipProperty);

            return textBlock;
        }

        /// <summary>
        /// A missing column binding clears the target, so recycled elements keep no stale value.
        /// </summary>
        internal void ApplyBinding(DependencyObject target, DependencyProperty property)
        {
            // Casting to Binding means a MultiBinding or PriorityBinding on the column throws
            // here.
            var binding = (Binding)Binding;
            if (null == binding)
            {
                BindingOperations.ClearBinding(target, property);
            }
            else
            {
                BindingOperations.SetBinding(target, property, binding);
            }
        }

    }
}
