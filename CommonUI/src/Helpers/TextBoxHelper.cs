/*
 * Adds an attached HighlightTextOnFocus property that selects all text in a TextBox or PasswordBox
 * when the box gets keyboard focus. A first mouse click also focuses the box and is consumed, so
 * the click does not replace the selection with a caret.
 */
namespace CommonUI.Helpers
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Threading;

	public sealed class TextBoxHelper
	{
		public static readonly DependencyProperty HighlightTextOnFocusProperty = DependencyProperty.RegisterAttached("HighlightTextOnFocus", typeof(bool), typeof(TextBoxHelper), new PropertyMetadata(false, HighlightTextOnFocusPropertyChanged));
		public static bool GetHighlightTextOnFocus(DependencyObject o)
		{
			if (o == null)
			{
				throw new ArgumentNullException("o");
			}

			return (bool)o.GetValue(HighlightTextOnFocusProperty);
		}

		public static void SetHighlightTextOnFocus(DependencyObject o, Boolean value)
		{
			if (o == null)
			{
				throw new ArgumentNullException("o");
			}

			o.SetValue(HighlightTextOnFocusProperty, value);
		}

		/// <summary>
		/// Works on any UIElement: focus and preview mouse events from boxes inside the element
		/// route through it, and each handler checks the event's OriginalSource. Setting false
		/// removes the handlers again.
		/// </summary>
		private static void HighlightTextOnFocusPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			var element = obj as UIElement;

			if (element != null)
			{
				if ((bool)e.NewValue)
				{
					element.GotKeyboardFocus += OnKeyboardFocusSelectText;
					element.PreviewMouseLeftButtonDown += OnMouseLeftButtonDownSetFocus;
				}
				else
				{
					element.GotKeyboardFocus -= OnKeyboardFocusSelectText;
					element.PreviewMouseLeftButtonDown -= OnMouseLeftButtonDownSetFocus;
				}
			}
		}

		private static void OnKeyboardFocusSelectText(object sender, KeyboardFocusChangedEventArgs e)
		{
			// Queued with BeginInvoke at Render priority, so SelectAll runs after the current
			// focus event has finished rather than during it.
			Application.Current.Dispatcher.BeginInvoke((Action)(() =>
			{
				if (e.OriginalSource is TextBox)
				{
					if (e.OriginalSource is TextBox textBox)
					{
						textBox.SelectAll();
						return;
					}
				}

				if (e.OriginalSource is PasswordBox)
				{
					if (e.OriginalSource is PasswordBox passwordBox)
					{
						passwordBox.SelectAll();
					}
				}
			}), DispatcherPriority.Render, null);
		}

		/// <summary>
		/// Only a click on a box that is not yet focused is consumed after focusing it; clicks on
		/// an already focused box pass through, so the caret can still be placed normally.
		/// </summary>
		private static void OnMouseLeftButtonDownSetFocus(object sender, MouseButtonEventArgs e)
		{
			if (e.OriginalSource is TextBox)
			{
				var textBox = VisualTreeHelpers.FindAncestor<TextBox>((DependencyObject)e.OriginalSource);
				if (textBox == null)
				{
					return;
				}

				if (!textBox.IsKeyboardFocusWithin)
				{
					textBox.Focus();
					e.Handled = true;
				}
			}
			else
			{
				if (e.OriginalSource is PasswordBox)
				{
					var passwordBox = VisualTreeHelpers.FindAncestor<PasswordBox>((DependencyObject)e.OriginalSource);
					if (passwordBox == null)
					{
						return;
					}

					if (!passwordBox.IsKeyboardFocusWithin)
					{
						passwordBox.Focus();
						e.Handled = true;
					}
				}
			}
		}
	}
}
