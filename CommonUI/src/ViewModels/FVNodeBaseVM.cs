/*
 * Common base for canvas node view models. It holds the node model and re-raises each
 * PropertyChanged the model raises under the same name, so pass-through properties such as
 * IsSelected update their bindings. It places the optional View and Thumbnail on a Canvas at the
 * model's X and Y. Subclasses build both through the two abstract methods.
 */
using CommonUI.Interfaces;
using CommonUI.Models;

using WeldeNor;

using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.ViewModels
{
    public abstract class FVNodeBaseVM : SimpleViewModelBase, IFVLazyObject, IFVSelectable, IFVMovable, IFVThumbnail
    {
        public abstract void CreateVisual();
        public abstract FrameworkElement CreateThumbnail();

        public FrameworkElement View { get; protected set; }

        public Rect Bound { get { return Model.Skeleton.Bound; } }

        public virtual FVNodeBase Model { get; }

        public bool IsSelected { get { return Model.IsSelected; } }

        public bool CanMove { get { return Model.CanMove; } }

        public bool IsMoving { get { return Model.IsMoving; } }

        public bool IsOnCollisionMode { get { return Model.IsOnCollisionMode; } }

        public FrameworkElement Thumbnail { get; protected set; }

        public FVNodeBaseVM(FVNodeBase model)
        {
            Model = model;
            Model.PropertyChanged += Model_PropertyChanged;
        }

        /// <summary>
        /// Besides clearing View, this detaches from the model's PropertyChanged, so model changes
        /// stop being forwarded; a subclass that hides this method skips the detach.
        /// </summary>
        public void DisposeVisual()
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            View = null;
        }

        public void Select(bool value)
        {
            Model.IsSelected = value;
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Shifts the skeleton by a vector. The overload below places the body bound at a point.
        /// Either way, the Canvas coordinates of the View and the mini map Thumbnail follow.
        /// </summary>
        public void Move(Vector shiftVector)
        {
            Model.Skeleton.Move(shiftVector);
            Place();
        }

        public void Move(Point toPoint)
        {
            Model.Skeleton.MoveBodyBound(toPoint);
            Place();
        }

        private void Place()
        {
            // Only elements already built are placed; one created later gets its position on the
            // next Move.
            foreach (var visual in new[] { View, Thumbnail }.Where(visual => visual != null))
            {
                Canvas.SetLeft(visual, Model.X);
                Canvas.SetTop(visual, Model.Y);
            }
        }

        public void TurnMovingOnOrOff(bool value)
        {
            Model.IsMoving = value;
        }

        /// <summary>
        /// The subclasses' CreateThumbnail builds a fresh element only when Thumbnail is null, so
        /// clearing it here is how a thumbnail picks up a new size or colour.
        /// </summary>
        public void DisposeThumbnail()
        {
            Thumbnail = null;
        }
    }
}
