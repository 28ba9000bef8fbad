/*
 * Adds an attached AutoTooltip property for TextBlock. When it is true, the text is trimmed with
 * an ellipsis, and a tooltip showing the full text is present only while the text does not fit.
 * This check runs again on every size change.
 */
namespace CommonUI.Helpers
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	public static class TextBlockUtils
	{
		public static readonly DependencyProperty AutoTooltipProperty = DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool), typeof(TextBlockUtils), new PropertyMetadata(false, OnAutoTooltipPropertyChanged));
		public static bool GetAutoTooltip(DependencyObject o)
		{
			if (o == null)
			{
				throw new ArgumentNullException("o");
			}

			return (bool)o.GetValue(AutoTooltipProperty);
		}

		public static void SetAutoTooltip(DependencyObject o, bool value)
		{
			if (o == null)
			{
				throw new ArgumentNullException("o");
			}

			o.SetValue(AutoTooltipProperty, value);
		}

	    /// <summary>
	    /// Objects other than TextBlocks are ignored. Setting the property to false only removes
	    /// the size handler; the trimming and the last tooltip set stay as they are.
	    /// </summary>
	    private static void OnAutoTooltipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	    {
	        var textBlock = d as TextBlock;
	        if (textBlock == null)
	        {
                return;
	        }

            // NewValue is a boxed bool, so Equals compares its value with true rather than
            // comparing references.
            if (e.NewValue.Equals(true))
            {
                textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                ComputeAutoTooltip(textBlock);
                textBlock.SizeChanged += TextBlock_SizeChanged;
            }
            else
            {
                textBlock.SizeChanged -= TextBlock_SizeChanged;
            }
        }

	    private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
	    {
	        ComputeAutoTooltip(sender as TextBlock);
	    }

	    /// <summary>
	    /// Measures the text's unconstrained width using the block's font, current UI culture and
	    /// DPI, then compares it with the room inside the horizontal padding. For example, with
	    /// ActualWidth 100 and padding 4 on each side, 92 is available, so text 120 wide gets a
	    /// tooltip and text 80 wide gets none.
	    /// </summary>
	    private static void ComputeAutoTooltip(TextBlock textBlock)
	    {
	        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

	        var formattedText = new FormattedText(textBlock.Text, System.Globalization.CultureInfo.CurrentUICulture, textBlock.FlowDirection,
	            new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
	            textBlock.FontSize, Brushes.Black, VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);

	        if ((textBlock.ActualWidth - textBlock.Padding.Left - textBlock.Padding.Right) < formattedText.Width)
	        {
	            ToolTipService.SetToolTip(textBlock, textBlock.Text);
	        }
	        else
	        {
	            ToolTipService.SetToolTip(textBlock, null);
	        }
	    }
	}
}
