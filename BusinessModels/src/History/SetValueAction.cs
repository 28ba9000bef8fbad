/*
 * Records one value change on a CSetValueCmd so it can be undone and redone through the undo
 * framework. Executing or undoing writes the new or old value into the shared command object and
 * passes it to the command consumer. Consecutive changes to the same location and property can
 * merge into one entry that keeps the first old value. ToString and ToStringSequence describe the
 * change by channel name, group name or property alone, showing Value or OldValue depending on
 * ExecuteCount.
 */
using System;
using System.Collections.Generic;
using UndoFramework;
using UndoFramework.Interfaces;
using WeldeNor;
using BusinessModels.Interfaces;
using static WeldeNor.Constants;
using Common.Helpers;

namespace BusinessModels.History
{
	public class SetValueAction:AbstractAction
	{
		public ICommandConsumer CommandConsumer
		{
			get;
		}

		public CSetValueCmd ParentObject
		{
			get;
			private set;
		}

		public object Value
		{
			get;
			private set;
		}

		public object OldValue
		{
			get;
			private set;
		}

		public SetValueAction(ICommandConsumer commandConsumer, CSetValueCmd parentObject, object oldValue, object newValue)
		{
			// Only the parent command is checked; a null commandConsumer fails later, in
			// ExecuteCore or UnExecuteCore.
			if (parentObject == null)
				throw new NotSupportedException("Null object received in history action");

			CommandConsumer = commandConsumer;
			ParentObject = parentObject;
			OldValue = oldValue;
			Value = newValue;
			ExecuteCount++;
			// Marks the entry as one that may absorb later edits of the same property through
			// TryToMerge.
			AllowToMergeWithPrevious = true;
			EActionType = EActionType.Value;
		}

		public SetValueAction(ICommandConsumer commandConsumer, CSetValueCmd parentObject, object oldValue, object newValue, object targetChannel):
			this(commandConsumer,parentObject,oldValue,newValue)
		{
			// Any targetChannel that is not an IChannel leaves CommandName unset, so the
			// descriptions fall through to the group or property-only forms.
			if (targetChannel is IChannel)
			{
				CommandName = (targetChannel as IChannel).Name;
			}
		}

		protected override void ExecuteCore()
		{
			// The same ParentObject instance is reused for every send, so its ObjectData always
			// holds whichever value was written last.
			ParentObject.ObjectData = Value;
			CommandConsumer.SendCommand(ParentObject);
		}

		protected override void UnExecuteCore()
		{
			ParentObject.ObjectData = OldValue;
			CommandConsumer.SendCommand(ParentObject);
		}

		/// <summary>
		/// An enum cast of an undefined number prints as that number, for example "500", and the
		/// code then reads the ID as EOverriddenProperty instead.
		/// </summary>
		private static object PropertyIDToEnum(uint propertyID)
		{
			object result = (EProperty) (int) propertyID;
			if (result.ToString() == propertyID.ToString(System.Globalization.CultureInfo.InvariantCulture))
			{
				result = (EOverriddenProperty) (int) propertyID;
			}

			return result;
		}

		private static string ConvertToTypeBasedValue(string type, object value)
		{
			var propertyValue = value?.ToString();
			
			// The switch matches on the enum member name; any other name keeps the value's plain
			// ToString text, which is null for a null value.
			switch (type)
			{
				case nameof(EProperty.Mute):
				case nameof(EProperty.Polarity):
				case nameof(EOverriddenProperty.NoiseCancellationEnable):
					propertyValue = ((EOnOff)value).GetDescription();
					break;

				case nameof(EProperty.UnMuteBrightness):
				case nameof(EProperty.MuteBrightness):
					propertyValue = ((EBFMBrightness) value).GetDescription();
					break;

				case nameof(EProperty.CTBFMode):
					propertyValue = ((EBFMode) value).GetDescription();
					break;

				case nameof(EProperty.Status):
					// Only values above 1 count as true: 2 gives True, while 0 and 1 both give
					// False.
					if (int.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture) > 1)
					{
						propertyValue = EBoolean.True.GetDescription();
					}
					else
					{
						propertyValue = EBoolean.False.GetDescription();
					}
					break;
			}

			return propertyValue;
		}

		public override bool TryToMerge(IAction followingAction)
		{
			// A merge needs the same LocationID and PropertyID; it takes the later Value but keeps
			// this OldValue, so one undo restores the value held before the first edit.
			if (followingAction is SetValueAction action && action.ParentObject.LocationID.Equals(ParentObject.LocationID) &&
				action.ParentObject.PropertyID == ParentObject.PropertyID)
			{
				Value = action.Value;
				return true;
			}
			return false;
		}

		public override bool IsOnInitialState(IAction followingAction)
		{
			if (followingAction is SetValueAction action && action.ParentObject.LocationID.Equals(ParentObject.LocationID) &&
				action.ParentObject.PropertyID == ParentObject.PropertyID)
			{
				// Checks whether the following action's new value equals this action's old value,
				// treating two nulls as equal and exactly one null as different.
				if (action.Value == null && OldValue == null) return true;
				else if ((action.Value != null && OldValue == null) || (action.Value == null && OldValue != null)) return false;
				return action.Value.Equals(OldValue);
			}
			return false;
		}

		public override bool Equals(IAction action)
		{
			// Compares the current Value, not OldValue, using the same null rules as
			// IsOnInitialState.
			if (action is SetValueAction setValueAction && setValueAction.ParentObject.LocationID.Equals(ParentObject.LocationID) &&
				setValueAction.ParentObject.PropertyID == ParentObject.PropertyID)
			{
				if (setValueAction.Value == null && Value == null) return true;
				else if ((setValueAction.Value != null && Value == null) || (setValueAction.Value == null && Value != null)) return false;
				return setValueAction.Value.Equals(Value);
			}
			return false;
		}

		public override string ToString()
		{
			// Channel
			if (!string.IsNullOrEmpty(CommandName))
			{
				// A positive ExecuteCount shows the new value, and any other count shows the old
				// one.
				return (ExecuteCount > 0) ? $"{CommandName} {(EProperty) ParentObject.PropertyID} {Value}" : $"{CommandName} {(EProperty) ParentObject.PropertyID} {OldValue}";
			}

			// BFO
			if (!string.IsNullOrEmpty(ParentObject.GroupName))
			{
				return (ExecuteCount > 0) ? $"{ParentObject.GroupName} {(EProperty) ParentObject.PropertyID} {Value}" : $"{ParentObject.GroupName} {(EProperty) ParentObject.PropertyID} {OldValue}";
			}

			// Event
			return (ExecuteCount > 0) ? $"{(EProperty) ParentObject.PropertyID} {Value}" : $"{(EProperty) ParentObject.PropertyID} {OldValue}";
		}

		public override IEnumerable<KindPair> ToStringSequence()
		{
			if (!string.IsNullOrEmpty(ParentObject.GroupName))
			{
				// BFO
				yield return new KindPair(EValueType.Name, ParentObject.GroupName);
				yield return new KindPair(EValueType.Value, PropertyIDToEnum(ParentObject.PropertyID).ToString());
				// ExecuteCount decides which value is converted to display text, as it does in
				// ToString.
				if (ExecuteCount > 0)
				{
					yield return new KindPair(EValueType.Value, ConvertToTypeBasedValue(PropertyIDToEnum(ParentObject.PropertyID).ToString(), Value));
				}
				else
				{
					yield return new KindPair(EValueType.Value, ConvertToTypeBasedValue(PropertyIDToEnum(ParentObject.PropertyID).ToString(), OldValue));
				}
				yield break;
			}

			// Channel or Event
			if (ExecuteCount > 0)
			{
				// For event actions CommandName may be empty or null, and it is still yielded as
				// the name entry.
				yield return new KindPair(EValueType.Name, CommandName);
				yield return new KindPair(EValueType.Value, PropertyIDToEnum(ParentObject.PropertyID).ToString());
				yield return new KindPair(EValueType.Value, ConvertToTypeBasedValue(PropertyIDToEnum(ParentObject.PropertyID).ToString(), Value));
			}
			else
			{
				yield return new KindPair(EValueType.Name, CommandName);
				yield return new KindPair(EValueType.Value, PropertyIDToEnum(ParentObject.PropertyID).ToString());
				yield return new KindPair(EValueType.Value, ConvertToTypeBasedValue(PropertyIDToEnum(ParentObject.PropertyID).ToString(), OldValue));
			}

		}
	}
}
