/*
 * Lists every resource a device's property object holds by reading its public properties through
 * reflection and matching known group names. Array-valued groups yield one entry per element, the
 * VoIP group yields from two nested arrays, and the telco group yields at most one transmit and
 * one receive. Results are produced lazily, so nothing is read until the caller enumerates, and
 * each enumeration inspects the object again.
 */
using WeldeNor;
using static WeldeNor.Constants;
using System.Collections.Generic;
using System.Reflection;

namespace DataModels.Helpers
{
    public static class CP2DevicePropsHelper
    {
        /// <summary>
        /// Each resource is yielded as its name, the data type its group maps to and its location.
        /// </summary>
        public static IEnumerable<(string name, EDataType type, CLocationID location)> GetAllocatableResources(CCP2DeviceProps deviceProps)
        {
            // Because this is an iterator, the null check runs at the first MoveNext, not at the
            // call, and a null argument gives an empty sequence rather than an exception.
            if (deviceProps == null) yield break;

            // Groups come out in the order this call returns properties, not in the order of the
            // checks below, so callers should not rely on group order.
            PropertyInfo[] props = deviceProps.GetType().GetProperties();
            foreach (PropertyInfo prop in props)
            {
                // Names are compared exactly and case-sensitively, and a property whose value is
                // null or not of the expected array type fails the pattern, so its group is
                // skipped.
                if(prop.Name=="Microphones" && prop.GetValue(deviceProps) is CMicrophone[] microphones)
                {
                    foreach (var microphone in microphones)
                    {
                        // Within a group, entries keep their array order, and duplicate names are
                        // yielded as they are, since nothing here filters them.
                        yield return (microphone.Name, EDataType.Microphone, microphone.LocationID);
                    }
                }
                else if(prop.Name=="Outputs" && prop.GetValue(deviceProps) is COutput[] outputs)
                {
                    foreach (var output in outputs)
                    {
                        yield return (output.Name, EDataType.Output, output.LocationID);
                    };
                }
                else if(prop.Name=="StandardMicrophones" && prop.GetValue(deviceProps) is CStandardMicrophone[] standardMics)
                {
                    foreach (var standardMic in standardMics)
                    {
                        yield return (standardMic.Name, EDataType.StandardMicrophone, standardMic.LocationID);
                    }
                }
                else if(prop.Name=="ProcBlocks" && prop.GetValue(deviceProps) is CProcBlock[] procBlocks)
                {
                    foreach (var procBlock in procBlocks)
                    {
                        yield return (procBlock.Name, EDataType.ProcBlock, procBlock.LocationID);
                    }
                }
                else if(prop.Name=="Faders" && prop.GetValue(deviceProps) is CFader[] faders)
                {
                    foreach (var fader in faders)
                    {
                        yield return (fader.Name, EDataType.Fader, fader.LocationID);
                    }
                }
                else if(prop.Name=="UsbTransmits" && prop.GetValue(deviceProps) is CUsbTransmit[] usbTransmits)
                {
                    foreach (var usbTransmit in usbTransmits)
                    {
                        yield return (usbTransmit.Name, EDataType.UsbTransmit, usbTransmit.LocationID);
                    }
                }
                else if(prop.Name=="UsbReceives" && prop.GetValue(deviceProps) is CUsbReceive[] usbReceives)
                {
                    foreach (var usbReceive in usbReceives)
                    {
                        yield return (usbReceive.Name, EDataType.UsbReceive, usbReceive.LocationID);
                    }
                }
                else if(prop.Name=="VoipProps" && prop.GetValue(deviceProps) is CVoipProps voipProps)
                {
                    // Transmits are yielded before receives, and either array may be null, in
                    // which case only that array is skipped.
                    if(voipProps.VoipTransmits is CVoipTransmit[] voipTransmits)
                    {
                        foreach (var voipTransmit in voipTransmits)
                        {
                            yield return (voipTransmit.Name, EDataType.VoipTransmit, voipTransmit.LocationID);
                        }
                    }
                    
                    if(voipProps.VoipReceives is CVoipReceive[] voipReceives)
                    {
                        foreach (var voipReceive in voipReceives)
                        {
                            yield return (voipReceive.Name, EDataType.VoipReceive, voipReceive.LocationID);
                        }
                    }
                }
                else if(prop.Name=="TelcoProps" && prop.GetValue(deviceProps) is CTelcoProps telcoProps)
                {
                    // Unlike the other groups, telco holds single objects rather than arrays, so
                    // this branch adds zero, one or two entries.
                    if(telcoProps.TelcoTransmit is CTelcoTransmit telcoTransmit)
                    {
                        yield return (telcoTransmit.Name, EDataType.TelcoTransmit, telcoTransmit.LocationID);
                    }
                    
                    if(telcoProps.TelcoReceive is CTelcoReceive telcoReceive)
                    {
                        yield return (telcoReceive.Name, EDataType.TelcoReceive, telcoReceive.LocationID);
                    }
                }
            }

        }
    }
}
