/*
 * Builds the flow view's sections on each entry: a new canvas view with a fresh CanvasVM that is
 * loaded at once, plus a resource bar and allocation meters. The previous CanvasVM is disposed
 * before it is replaced, and every canvas shares one HoverDimmingVM. ExitView disposes this
 * object, which disposes the current canvas.
 */
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.Views;
using System.Windows.Controls;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    public class FlowViewVM : ViewModelBase, IViewProvider
    {
        public FlowViewVM(IViewProvider mainVM)
        {
            MainVM = mainVM;
        }


        private CanvasVM _canvasVM;
        private HoverDimmingVM _hoverDimmingVM;
        public HoverDimmingVM HoverDimmingVM
        {
            get
            {
                // Created on first read and kept, so canvases built on later entries reuse the
                // same dimming settings.
                return _hoverDimmingVM ?? (_hoverDimmingVM = new HoverDimmingVM());
            }
        }

        public UserControl CanvasSection { get; set; }
        public UserControl ToolbarSection { get; set; }
        public UserControl ResourcesSection { get; set; }
        public UserControl ResourceMetersSection { get; set; }
        public IViewProvider MainVM { get; }

        public void EnterView()
        {
            CanvasSection = new CanvasUC();
            // The canvas it replaces leaves the kernel's events.
            _canvasVM?.Dispose();
            _canvasVM = new CanvasVM() { HoverDimmingVM = HoverDimmingVM };
            CanvasSection.DataContext = _canvasVM;
            _canvasVM.StartUpManager.Load();

            ResourcesSection = new ResourceBarUC() { DataContext = new ResourceBarVM() };
            ResourceMetersSection = new AllocationMetterUC() { DataContext = new object() };

            // An empty name signals that every property changed, so all section bindings refresh
            // together.
            RaisePropertyChanged("");
        }

        public void ExitView()
        {
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            _canvasVM?.Dispose();
            base.Dispose(disposing);
        }
    }
}
