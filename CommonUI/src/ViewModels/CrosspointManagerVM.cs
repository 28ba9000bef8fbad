/*
 * Wraps a crosspoint manager model and, once in the constructor, builds a CrosspointVM for each
 * entry of the model's CrossPoints collection, using the entry's Key as the CrosspointModel.
 * Crosspoints is filled in parallel, so its order need not match the model's order.
 */
using Common.Collections;
using CommonUI.Models;
using System.Linq;

namespace CommonUI.ViewModels
{
    public class CrosspointManagerVM
    {
        #region Constructors

        /// <summary>
        /// Ctor of CrosspointManagerVM.
        /// </summary>
        /// <param name="crosspointManagerModel">CrosspointManagerModel.</param>
        public CrosspointManagerVM(CrosspointManagerModel crosspointManagerModel)
        {
            CrosspointManagerModel = crosspointManagerModel;
            InitCrosspoints();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Crosspoints.
        /// </summary>
        public ConcurrentHybridList<CrosspointVM> Crosspoints { get; private set; }

        /// <summary>
        /// CrosspointManagerModel.
        /// </summary>
        public CrosspointManagerModel CrosspointManagerModel { get; }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Initializes the crosspoints.
        /// </summary>
        private void InitCrosspoints()
        {
            Crosspoints = new ConcurrentHybridList<CrosspointVM>();
            // ForAll runs the adds on several threads at once, so Crosspoints ends up with one
            // view model per entry but in no fixed order.
            CrosspointManagerModel.CrossPoints.AsParallel().ForAll(x =>
            {
                Crosspoints.Add(new CrosspointVM(x.Key));
            });
        }

        #endregion
    }
}
