/*
 * Turns the channel arrays and telephony props of a CCP2DeviceProps into a flat sequence of (name,
 * data type, location) tuples. The single method reads the object's public properties through
 * reflection and matches each one by its exact name. For each property it recognises, it yields
 * one entry per channel, with the Constants.EDataType that belongs to that property. Results are
 * produced lazily, so the properties are read only while the caller enumerates.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using WeldeNor.Interfaces;

namespace WeldeNor.Helpers
{
    public static class CP2DevicePropsHelper
    {
        /// <summary>
        /// This is an iterator, so none of the body runs until the sequence is enumerated, and each
        /// new enumeration repeats the reflection and reads the current property values. A null
        /// deviceProps gives an empty sequence rather than an exception.
        /// </summary>
        public static IEnumerable<ValueTuple<string, Constants.EDataType, CLocationID>> GetAllocatableResources(CCP2DeviceProps deviceProps)
        {
            if (deviceProps != null)
            {
                // GetType() returns the runtime type, so public properties of a derived class are
                // included. .NET does not promise any order from GetProperties, so the order of
                // the groups in the output is not fixed, though items within one group keep their
                // array order.
                PropertyInfo[] properties = deviceProps.GetType().GetProperties();

                foreach (var p in properties)
                {
                    // Matching is by exact, case-sensitive property name, so a renamed property
                    // silently stops its channels from being listed.
                    if (p.Name == "Microphones")
                    {
                        // The type pattern skips a null value or a value of any other type, such
                        // as a list, and that property then yields nothing.
                        if (p.GetValue(deviceProps) is CMicrophone[] items)
                        {
                            foreach (var item in items)
                            {
                                // The second part of each tuple comes from which property matched,
                                // not from the item's own type.
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.Microphone, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "Outputs")
                    {
                        if (p.GetValue(deviceProps) is COutput[] items)
                        {
                            foreach (var item in items)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.Output, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "StandardMicrophones")
                    {
                        if (p.GetValue(deviceProps) is CStandardMicrophone[] items)
                        {
                            foreach (var item in items)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.StandardMicrophone, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "ProcBlocks")
                    {
                        if (p.GetValue(deviceProps) is CProcBlock[] items)
                        {
                            foreach (var item in items)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.ProcBlock, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "Faders")
                    {
                        if (p.GetValue(deviceProps) is CFader[] items)
                        {
                            foreach (var item in items)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.Fader, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "UsbTransmits")
                    {
                        if (p.GetValue(deviceProps) is CUsbTransmit[] items)
                        {
                            foreach (var item in items)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.UsbTransmit, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "UsbReceives")
                    {
                        if (p.GetValue(deviceProps) is CUsbReceive[] items)
                        {
                            foreach (var item in items)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.UsbReceive, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "VoipProps")
                    {
                        // This property is accepted through the IHaveVoipProps interface rather
                        // than a concrete class. All of its transmits are yielded before any of
                        // its receives.
                        if (p.GetValue(deviceProps) is IHaveVoipProps voipProps)
                        {
                            foreach (var item in voipProps.VoipTransmits)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.VoipTransmit, item.LocationID);
                            }

                            foreach (var item in voipProps.VoipReceives)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(item.Name, Constants.EDataType.VoipReceive, item.LocationID);
                            }
                        }
                    }
                    else if (p.Name == "TelcoProps")
                    {
                        // At most one transmit and one receive come from the telco props, transmit
                        // first, and each is skipped when it is null.
                        if (p.GetValue(deviceProps) is CTelcoProps telcoProp)
                        {
                            var telcoTransmit = telcoProp.TelcoTransmit;
                            if (telcoTransmit != null)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(telcoTransmit.Name, Constants.EDataType.TelcoTransmit, telcoTransmit.LocationID);
                            }

                            var telcoReceive = telcoProp.TelcoReceive;

                            if (telcoReceive != null)
                            {
                                yield return new ValueTuple<string, Constants.EDataType, CLocationID>(telcoReceive.Name, Constants.EDataType.TelcoReceive, telcoReceive.LocationID);
                            }
                        }
                    }

                }
            }
        }
    }
}
