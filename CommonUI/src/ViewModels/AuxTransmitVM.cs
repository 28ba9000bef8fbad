/*
 * Wraps an AuxTransmitModel for the view: model property changes are raised again on this view
 * model under their own names, and the output meter level is read straight from the model.
 */
#region Using

using System;
using System.ComponentModel;
using CommonUI.Models;
using ViewModelSupport;

#endregion

namespace CommonUI.ViewModels
{
	public class AuxTransmitVM : ChannelVM
	{
		#region Constructor

		public AuxTransmitVM()
		{
			Model = new AuxTransmitModel();
			Model.PropertyChanged += Model_PropertyChanged;
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			Model.PropertyChanged -= Model_PropertyChanged;

			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Pass any changes up to the outside world (via base class).
			RaisePropertyChanged(e.PropertyName);
		}

		/// <summary>
		/// Unhooks itself and clears Dialog once the dialog closes, so the closed window is no
		/// longer held; repeated calls are ignored.
		/// </summary>
		private void Dialog_Closed(object sender, EventArgs e)
		{
			if (Dialog != null)
			{
				Dialog.Closed -= Dialog_Closed;
				Dialog = null;
			}
		}

		#endregion

		#region Public Properties

		public decimal LevelOutMeterLevel => ((AuxTransmitModel)Model).LevelOutMeterLevel;

		#endregion
	}
}
