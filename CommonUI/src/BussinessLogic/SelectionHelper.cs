/*
 * Shows, sizes and hides the rubber-band rectangle drawn during area selection, a Border placed on
 * its own overlay Canvas.
 */
using CommonUI.Controls;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CommonUI.BussinessLogic
{
    public class SelectionHelper
    {

        public void FadeOutDragSelectionArea(Canvas dragRectCanvas, Border dragRectBorder)
        {
            if (dragRectCanvas != null && dragRectBorder != null)
            {
                dragRectCanvas.Visibility = Visibility.Hidden;
                dragRectBorder.Opacity = 0;
            }
        }

        /// <summary>
        /// Sizes the rectangle before showing it at half opacity; it does nothing if either control
        /// is null.
        /// </summary>
        public void InitDragRect(Canvas dragRectCanvas, Border dragRectBorder, Point pt1, Point pt2)
        {
            if (dragRectCanvas != null && dragRectBorder != null)
            {
                SetDragZoomRect(dragRectCanvas, dragRectBorder, pt1, pt2);
                dragRectCanvas.Visibility = Visibility.Visible;
                dragRectBorder.Opacity = 0.50;
            }
        }

        /// <summary>
        /// Accepts the two corners in any order. Example: (50, 80) and (10, 100) give left 10, top
        /// 80, width 40 and height 20.
        /// </summary>
        private void SetDragZoomRect(Canvas dragRectCanvas, Border dragRectBorder, Point pt1, Point pt2)
        {
            if (dragRectBorder != null)
            {
                double x, y, width, height;

                //  X,Y,Width and Height of the Rectangle
                if (pt2.X < pt1.X)
                {
                    x = pt2.X;
                    width = pt1.X - pt2.X;
                }
                else
                {
                    x = pt1.X;
                    width = pt2.X - pt1.X;
                }

                if (pt2.Y < pt1.Y)
                {
                    y = pt2.Y;
                    height = pt1.Y - pt2.Y;
                }
                else
                {
                    y = pt1.Y;
                    height = pt2.Y - pt1.Y;
                }
                Canvas.SetLeft(dragRectBorder, x);
                Canvas.SetTop(dragRectBorder, y);
                dragRectBorder.Width = width;
                dragRectBorder.Height = height;
            }
        }
    }
}
