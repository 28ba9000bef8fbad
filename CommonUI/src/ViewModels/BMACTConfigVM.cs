/*
 * Exposes the settings of a BMACTConfigModel to a data-bound UI, together with per-property
 * validation messages. The constructor creates the model and subscribes to its change events, and
 * Dispose undoes both. Each public property casts Model and reads or writes the model's member of
 * the same name. Model change notifications are re-raised here under the same name, plus extra
 * notifications for values derived from them. Each setting also has a lazily built command that
 * calls the model's matching sync method. Messages added through AddError are kept per property
 * name and served through the IDataErrorInfo indexer.
 */
using CommonUI.Helpers;
using CommonUI.Models;
using DataModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace CommonUI.ViewModels
{
	/// <summary>
	/// Every property cast assumes Model holds a BMACTConfigModel, which the constructor ensures;
	/// replacing Model with another type would make each accessor throw InvalidCastException.
	/// </summary>
	public class BMACTConfigVM : ExtendedChannelVM, IDataErrorInfo
	{
		/// <summary>
		/// The handler is attached to the instance just assigned, so the assignment must come
		/// first; attaching it to an earlier Model value would miss this model's events.
		/// </summary>
		public BMACTConfigVM() : base()
		{
			Model = new BMACTConfigModel();
			Model.PropertyChanged += Model_PropertyChanged;
		}

		/// <summary>
		/// The handler is detached before the model is disposed so the model keeps no delegate
		/// pointing at this view model, and the base cleanup runs last, after this class's own
		/// resources are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Model.PropertyChanged -= Model_PropertyChanged;
			Model.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Re-raising e.PropertyName unchanged only works because each forwarding property here has
		/// the same name as its model member. Renaming one side silently breaks that binding.
		/// </summary>
		private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.RaisePropertyChanged(e.PropertyName);

			// A model-side rename discards any text still held in _EditName, so the edit box shows
			// the new name rather than stale input.
			if (e.PropertyName == "Name")
			{
				_EditName = null;
				RaisePropertyChanged("EditName");
			}
			// IsZone6Available is computed by the model from state tied to CTBFMode, so bindings
			// to it are refreshed whenever CTBFMode changes.
			if (e.PropertyName == "CTBFMode")
			{
				RaisePropertyChanged("IsZone6Available");
			}
		}

		#region CTBF Mode
		/// <summary>
		/// The setter passes the byte straight to the model with no range check here; any
		/// notification the model raises comes back through Model_PropertyChanged.
		/// </summary>
		public byte CTBFMode
		{
			get { return ((BMACTConfigModel)Model).CTBFMode; }
			set { ((BMACTConfigModel)Model).CTBFMode = value; }
		}

		/// <summary>
		/// Indeterminate flags are read-only here; only the model decides when a value is shown as
		/// indeterminate.
		/// </summary>
		public bool CTBFModeIndeterminate
		{
			get { return ((BMACTConfigModel)Model).CTBFModeIndeterminate; }
		}

		public List<string> BFModeList
		{
			get { return ((BMACTConfigModel)Model).BFModeList; }
		}
		#endregion

		#region Locate Timeout
		/// <summary>
		/// This view model does no clamping; LocateTimeoutMin, LocateTimeoutMax and
		/// LocateTimeoutIncrement are exposed only so the bound control can limit input.
		/// </summary>
		public uint LocateTimeout
		{
			get { return ((BMACTConfigModel)Model).LocateTimeout; }
			set { ((BMACTConfigModel)Model).LocateTimeout = value; }
		}

		public bool LocateTimeoutIndeterminate
		{
			get { return ((BMACTConfigModel)Model).LocateTimeoutIndeterminate; }
		}

		public uint LocateTimeoutMin
		{
			get { return ((BMACTConfigModel)Model).LocateTimeoutMin; }
		}

		public uint LocateTimeoutMax
		{
			get { return ((BMACTConfigModel)Model).LocateTimeoutMax; }
		}

		public uint LocateTimeoutIncrement
		{
			get { return ((BMACTConfigModel)Model).LocateTimeoutIncrement; }
		}
		#endregion

		#region Mute LED Blink Mode
		public List<string> MuteLedBlinkModeList
		{
			get { return ((BMACTConfigModel)Model).MuteLedBlinkModeList; }
		}

		public byte UnMuteLedBlinkMode
		{
			get { return ((BMACTConfigModel)Model).UnMuteLedBlinkMode; }
			set { ((BMACTConfigModel)Model).UnMuteLedBlinkMode = value; }
		}

		public bool UnMuteLedBlinkModeIndeterminate
		{
			get { return ((BMACTConfigModel)Model).UnMuteLedBlinkModeIndeterminate; }
		}

		public byte MuteLedBlinkMode
		{
			get { return ((BMACTConfigModel)Model).MuteLedBlinkMode; }
			set { ((BMACTConfigModel)Model).MuteLedBlinkMode = value; }
		}

		public bool MuteLedBlinkModeIndeterminate
		{
			get { return ((BMACTConfigModel)Model).MuteLedBlinkModeIndeterminate; }
		}
		#endregion

		#region Mute Brightness
		public List<string> MuteBrightnessList
		{
			get { return ((BMACTConfigModel)Model).MuteBrightnessList; }
		}

		public byte MuteBrightness
		{
			get { return ((BMACTConfigModel)Model).MuteBrightness; }
			set { ((BMACTConfigModel)Model).MuteBrightness = value; }
		}

		public bool MuteBrightnessIndeterminate
		{
			get { return ((BMACTConfigModel)Model).MuteBrightnessIndeterminate; }
		}

		public byte UnMuteBrightness
		{
			get { return ((BMACTConfigModel)Model).UnMuteBrightness; }
			set { ((BMACTConfigModel)Model).UnMuteBrightness = value; }
		}

		public bool UnMuteBrightnessIndeterminate
		{
			get { return ((BMACTConfigModel)Model).UnMuteBrightnessIndeterminate; }
		}
		#endregion

		#region LED Color
		public List<string> MuteColorList
		{
			get { return ((BMACTConfigModel)Model).MuteColorList; }
		}

		public byte MuteColor
		{
			get { return ((BMACTConfigModel)Model).MuteColor; }
			set { ((BMACTConfigModel)Model).MuteColor = value; }
		}

		public bool MuteColorIndeterminate
		{
			get { return ((BMACTConfigModel)Model).MuteColorIndeterminate; }
		}

		public byte UnmuteColor
		{
			get { return ((BMACTConfigModel)Model).UnmuteColor; }
			set { ((BMACTConfigModel)Model).UnmuteColor = value; }
		}

		public bool UnmuteColorIndeterminate
		{
			get { return ((BMACTConfigModel)Model).UnmuteColorIndeterminate; }
		}

		/// <summary>
		/// Each of the six zone enables is a byte paired with an Indeterminate flag and its own
		/// sync command.
		/// </summary>
		public byte Zone1Enable
		{
			get { return ((BMACTConfigModel)Model).Zone1Enable; }
			set { ((BMACTConfigModel)Model).Zone1Enable = value; }
		}

		public bool Zone1EnableIndeterminate
		{
			get { return ((BMACTConfigModel)Model).Zone1EnableIndeterminate; }
		}

		public byte Zone2Enable
		{
			get { return ((BMACTConfigModel)Model).Zone2Enable; }
			set { ((BMACTConfigModel)Model).Zone2Enable = value; }
		}

		public bool Zone2EnableIndeterminate
		{
			get { return ((BMACTConfigModel)Model).Zone2EnableIndeterminate; }
		}

		public byte Zone3Enable
		{
			get { return ((BMACTConfigModel)Model).Zone3Enable; }
			set { ((BMACTConfigModel)Model).Zone3Enable = value; }
		}

		public bool Zone3EnableIndeterminate
		{
			get { return ((BMACTConfigModel)Model).Zone3EnableIndeterminate; }
		}

		public byte Zone4Enable
		{
			get { return ((BMACTConfigModel)Model).Zone4Enable; }
			set { ((BMACTConfigModel)Model).Zone4Enable = value; }
		}

		public bool Zone4EnableIndeterminate
		{
			get { return ((BMACTConfigModel)Model).Zone4EnableIndeterminate; }
		}

		public byte Zone5Enable
		{
			get { return ((BMACTConfigModel)Model).Zone5Enable; }
			set { ((BMACTConfigModel)Model).Zone5Enable = value; }
		}

		public bool Zone5EnableIndeterminate
		{
			get { return ((BMACTConfigModel)Model).Zone5EnableIndeterminate; }
		}

		public byte Zone6Enable
		{
			get { return ((BMACTConfigModel)Model).Zone6Enable; }
			set { ((BMACTConfigModel)Model).Zone6Enable = value; }
		}

		public bool Zone6EnableIndeterminate
		{
			get { return ((BMACTConfigModel)Model).Zone6EnableIndeterminate; }
		}

		public bool IsZone6Available
		{
			get { return ((BMACTConfigModel)Model).IsZone6Available; }
		}
		#endregion

		#region Name
		public bool AreNameSerialAvailable
		{
			get { return ((BMACTConfigModel)Model).AreNameSerialAvailable; }
		}

		/// <summary>
		/// Holds text typed into the name field; null means nothing is pending and the model's name
		/// is shown.
		/// </summary>
		private string _EditName;
		public string EditName
		{
			get
			{
				// While no typed text is held, show the model's current name.
				if (_EditName == null)
					return ((BMACTConfigModel)Model).Name;
				return _EditName;
			}
			// The typed text is always stored, even when invalid, so the field keeps what the user
			// entered. For example, "   " stays in _EditName while the model keeps its old name;
			// "Lobby" differs from the model name, so it is written to the model.
			set
			{
				_EditName = value;
				if (IsNameValid(value))
				{
					// Skipping an equal value avoids a needless model write and the change
					// notification that could follow it.
					if (((BMACTConfigModel)Model).Name != value)
					{
						((BMACTConfigModel)Model).Name = value;
					}
				}
			}
		}

		/// <summary>
		/// NameMax is only exposed for binding; neither EditName nor IsNameValid checks the length
		/// against it.
		/// </summary>
		public uint NameMax
		{
			get { return ((BMACTConfigModel)Model).NameMax; }
		}

		/// <summary>
		/// Null, empty and whitespace-only names are rejected; any other string passes, whatever
		/// its length.
		/// </summary>
		bool IsNameValid(string name)
		{
			return !String.IsNullOrWhiteSpace(name);
		}
		#endregion

		#region Serial Number
		/// <summary>
		/// Unlike EditName, the serial number goes straight to the model with no validation or
		/// pending-text buffer.
		/// </summary>
		public string SerialNumber
		{
			get { return ((BMACTConfigModel)Model).SerialNumber; }
			set { ((BMACTConfigModel)Model).SerialNumber = value; }
		}

		public uint SerialNumberMax
		{
			get { return ((BMACTConfigModel)Model).SerialNumberMax; }
		}
		#endregion

		#region Configuration Type
		/// <summary>
		/// Both flags are read-only here; they come from the model and have no command or
		/// notification logic in this class.
		/// </summary>
		public bool IsTemplate
		{
			get { return ((BMACTConfigModel)Model).IsTemplate; }
		}

		public bool IsGroup
		{
			get { return ((BMACTConfigModel)Model).IsGroup; }
		}
		#endregion

		#region Commands
		/// <summary>
		/// Each command is created on first access and cached, so every binding gets the same
		/// instance. Its canExecute always returns true, so the command is never disabled.
		/// </summary>
		private RelayCommand _SynCTBFModeCommand;
		public ICommand SynCTBFModeCommand
		{
			get
			{
				if (_SynCTBFModeCommand == null)
				{
					// The parameter is ignored; the action only calls the model's sync method for
					// this setting.
					_SynCTBFModeCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SynCTBFMode();
					},
					param => { return true; });
				}
				return _SynCTBFModeCommand;
			}
		}

		private RelayCommand _SyncLocateTimeoutCommand;
		public ICommand SyncLocateTimeoutCommand
		{
			get
			{
				if (_SyncLocateTimeoutCommand == null)
				{
					_SyncLocateTimeoutCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncLocateTimeout();
					},
					param => { return true; });
				}
				return _SyncLocateTimeoutCommand;
			}
		}

		private RelayCommand _SyncMuteBrightnessCommand;
		public ICommand SyncMuteBrightnessCommand
		{
			get
			{
				if (_SyncMuteBrightnessCommand == null)
				{
					_SyncMuteBrightnessCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SynMuteBrightness();
					},
					param => { return true; });
				}
				return _SyncMuteBrightnessCommand;
			}
		}

		private RelayCommand _SynUnMuteBrightnessCommand;
		public ICommand SynUnMuteBrightnessCommand
		{
			get
			{
				if (_SynUnMuteBrightnessCommand == null)
				{
					_SynUnMuteBrightnessCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SynUnMuteBrightness();
					},
					param => { return true; });
				}
				return _SynUnMuteBrightnessCommand;
			}
		}

		private RelayCommand _SyncMuteLedBlinkModeCommand;
		public ICommand SyncMuteLedBlinkModeCommand
		{
			get
			{
				if (_SyncMuteLedBlinkModeCommand == null)
				{
					_SyncMuteLedBlinkModeCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncMuteLedBlinkMode();
					},
					param => { return true; });
				}
				return _SyncMuteLedBlinkModeCommand;
			}
		}

		private RelayCommand _SyncUnMuteLedBlinkModeCommand;
		public ICommand SyncUnMuteLedBlinkModeCommand
		{
			get
			{
				if (_SyncUnMuteLedBlinkModeCommand == null)
				{
					_SyncUnMuteLedBlinkModeCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncUnMuteLedBlinkMode();
					},
					param => { return true; });
				}
				return _SyncUnMuteLedBlinkModeCommand;
			}
		}

		private RelayCommand _SyncMuteColorCommand;
		public ICommand SyncMuteColorCommand
		{
			get
			{
				if (_SyncMuteColorCommand == null)
				{
					_SyncMuteColorCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncMuteColor();
					},
					param => { return true; });
				}
				return _SyncMuteColorCommand;
			}
		}

		private RelayCommand _SyncUnmuteColorCommand;
		public ICommand SyncUnmuteColorCommand
		{
			get
			{
				if (_SyncUnmuteColorCommand == null)
				{
					_SyncUnmuteColorCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncUnmuteColor();
					},
					param => { return true; });
				}
				return _SyncUnmuteColorCommand;
			}
		}

		private RelayCommand _SyncZone1EnableCommand;
		public ICommand SyncZone1EnableCommand
		{
			get
			{
				if (_SyncZone1EnableCommand == null)
				{
					_SyncZone1EnableCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncZone1Enable();
					},
					param => { return true; });
				}
				return _SyncZone1EnableCommand;
			}
		}

		private RelayCommand _SyncZone2EnableCommand;
		public ICommand SyncZone2EnableCommand
		{
			get
			{
				if (_SyncZone2EnableCommand == null)
				{
					_SyncZone2EnableCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncZone2Enable();
					},
					param => { return true; });
				}
				return _SyncZone2EnableCommand;
			}
		}

		private RelayCommand _SyncZone3EnableCommand;
		public ICommand SyncZone3EnableCommand
		{
			get
			{
				if (_SyncZone3EnableCommand == null)
				{
					_SyncZone3EnableCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncZone3Enable();
					},
					param => { return true; });
				}
				return _SyncZone3EnableCommand;
			}
		}

		private RelayCommand _SyncZone4EnableCommand;
		public ICommand SyncZone4EnableCommand
		{
			get
			{
				if (_SyncZone4EnableCommand == null)
				{
					_SyncZone4EnableCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncZone4Enable();
					},
					param => { return true; });
				}
				return _SyncZone4EnableCommand;
			}
		}

		private RelayCommand _SyncZone5EnableCommand;
		public ICommand SyncZone5EnableCommand
		{
			get
			{
				if (_SyncZone5EnableCommand == null)
				{
					_SyncZone5EnableCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncZone5Enable();
					},
					param => { return true; });
				}
				return _SyncZone5EnableCommand;
			}
		}

		private RelayCommand _SyncZone6EnableCommand;
		public ICommand SyncZone6EnableCommand
		{
			get
			{
				if (_SyncZone6EnableCommand == null)
				{
					_SyncZone6EnableCommand = new RelayCommand(param =>
					{
						((BMACTConfigModel)Model).SyncZone6Enable();
					},
					param => { return true; });
				}
				return _SyncZone6EnableCommand;
			}
		}
		#endregion

		/// <summary>
		/// Maps a property name to its messages. AddError always leaves at least one message under
		/// a key it creates, and RemoveError deletes a key once its list empties, so no key ever
		/// holds an empty list.
		/// </summary>
		private Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

		/// <summary>
		/// Always returns an empty string, so errors are only reported per property, never for the
		/// object as a whole.
		/// </summary>
		public string Error
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Returns all messages for the property joined by newlines, or null when it has none,
		/// which the binding treats as valid.
		/// </summary>
		public string this[string propertyName]
		{
			get
			{
				// ContainsKey is checked first because indexing the dictionary with a missing key
				// would throw KeyNotFoundException.
				if (errors.ContainsKey(propertyName))
				{
					return string.Join(Environment.NewLine, errors[propertyName]);
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Errors are inserted at the front and warnings appended, so errors come first in the
		/// joined text. Adding warning W, then error E, then error E2 gives [E2, E, W]. A message
		/// already in the list is ignored, so adding the same text twice changes nothing.
		/// </summary>
		public void AddError(string propertyName, string error, bool isWarning)
		{
			if (!errors.ContainsKey(propertyName))
                errors[propertyName] = new List<string>();
            // The duplicate check ignores isWarning, so text already stored as a warning is not
            // moved to the front when added again as an error.
            if (!errors[propertyName].Contains(error))
            {
                if (isWarning)
                    errors[propertyName].Add(error);
                else
                    errors[propertyName].Insert(0, error);
            }
		}

		/// <summary>
		/// Does nothing when the property or message is absent. When the last message is removed,
		/// the key is dropped so the indexer returns null again.
		/// </summary>
		public void RemoveError(string propertyName, string error)
		{
			if (errors.ContainsKey(propertyName) && errors[propertyName].Contains(error))
			{
				errors[propertyName].Remove(error);
				if (errors[propertyName].Count == 0)
					errors.Remove(propertyName);
			}
		}
	}
}
