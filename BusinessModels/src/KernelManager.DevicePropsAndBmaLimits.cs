/*
 * Appends device property records to the per-model arrays in
 * _CurrentProject.Kernel.DeviceProperties and derives BMA limits from how many records those
 * arrays hold. AddChangedDeviceToDevProps builds a new device object for the model given by c,
 * copies the values from obj into that device's properties, lets the device set a location ID, and
 * appends the result to the array for that model. GetMaxBmas and GetMaxBmasPerBox read the lengths
 * of thirteen of those same arrays, so each successful append raises their results on the next
 * call. GetAllChannelsFromConfig wraps a CConfig in a lazily enumerated channel iterator.
 */
using System;
using System.Collections.Generic;
using Common.Enumerations;
using static WeldeNor.Constants;
using DataModels;
using C1Logger;
using UndoFramework;
using System.IO.Compression;
using Newtonsoft.Json;
using Microsoft.Win32;
using WeldeNor;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// Returns Failure only for a device kind with no case below; every handled kind returns rt
        /// unchanged, which is default(EErrorCode). obj must be a WeldeNor.CCP2DeviceProps, or the
        /// cast in each case throws InvalidCastException before anything is appended. Each call
        /// grows one array by exactly one entry and never checks for an existing record, so calling
        /// twice with the same data adds two records.
        /// </summary>
        private EErrorCode AddChangedDeviceToDevProps(WeldeNor.Constants.EDevice c, object obj)
        {

            // No case assigns rt, so the result depends only on whether c matched a case.
            EErrorCode rt = default;
            // An object variable is needed because SetLocationID takes its argument as ref object;
            // SetLocationID may replace the reference.
            object o;
            switch(c)
            {
                // Every case repeats the same four steps: create the device, copy obj into its
                // properties, set the location ID, then append. A new device kind needs its own
                // case and its own array in DeviceProperties.
                case WeldeNor.Constants.EDevice.dc_timp012:


                    CTimp012 mq = new CTimp012();
                    // SetValues copies onto the properties object that the new device already
                    // holds. Those properties, not obj itself, are what gets stored.
                    mq.Timp012DeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq.Timp012DeviceProps;
                    // The value left in o is cast back to the model's props type below, so
                    // SetLocationID must leave an object of that type there, or the cast throws.
                    mq.SetLocationID(ref o);

                    // tmp.Length is read before the resize, so the project's array must not be
                    // null. An empty array works and grows to length 1.
                    var tmp = _CurrentProject.Kernel.DeviceProperties.Timp012DeviceProps;
                    // Array.Resize allocates a new array one element longer and copies the old
                    // elements into it. For example, length 3 becomes length 4 with the new slot
                    // at index 3.
                    Array.Resize(ref tmp, tmp.Length + 1);
                    tmp[tmp.Length-1] = (CTimp012DeviceProps)o;
                    // The write-back is required because Array.Resize only replaced the local
                    // reference. Without it, the property would keep the old, shorter array and
                    // the new record would be lost.
                    _CurrentProject.Kernel.DeviceProperties.Timp012DeviceProps = tmp;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp120:


                    CTimp120 mq1 = new CTimp120();
                    mq1.Timp120DeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq1.Timp120DeviceProps;
                    mq1.SetLocationID(ref o);

                    var tmp1 = _CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps;
                    Array.Resize(ref tmp1, tmp1.Length + 1);
                    tmp1[tmp1.Length-1] = (CTimp120DeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps = tmp1;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128:


                    CTimp128 mq2 = new CTimp128();
                    mq2.Timp128DeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq2.Timp128DeviceProps;
                    mq2.SetLocationID(ref o);

                    var tmp2 = _CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps;
                    Array.Resize(ref tmp2, tmp2.Length + 1);
                    tmp2[tmp2.Length-1] = (CTimp128DeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps = tmp2;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128d:

                    CTimp128D mq3 = new CTimp128D();
                    mq3.Timp128DDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq3.Timp128DDeviceProps;
                    mq3.SetLocationID(ref o);

                    var tmp3 = _CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps;
                    Array.Resize(ref tmp3, tmp3.Length + 1);
                    tmp3[tmp3.Length-1] = (CTimp128DDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps = tmp3;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128sr:

                    CTimp128SR mq4 = new CTimp128SR();
                    mq4.Timp128SRDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq4.Timp128SRDeviceProps;
                    mq4.SetLocationID(ref o);

                    var tmp4 = _CurrentProject.Kernel.DeviceProperties.Timp128SRDeviceProps;
                    Array.Resize(ref tmp4, tmp4.Length + 1);
                    tmp4[tmp4.Length-1] = (CTimp128SRDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128SRDeviceProps = tmp4;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128srd:

                    CTimp128SRD mq5 = new CTimp128SRD();
                    mq5.Timp128SRDDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq5.Timp128SRDDeviceProps;
                    mq5.SetLocationID(ref o);

                    var tmp5 = _CurrentProject.Kernel.DeviceProperties.Timp128SRDDeviceProps;
                    Array.Resize(ref tmp5, tmp5.Length + 1);
                    tmp5[tmp5.Length-1] = (CTimp128SRDDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128SRDDeviceProps = tmp5;

                    break;

                case WeldeNor.Constants.EDevice.dc_timp128t:

                    CTimp128T mq6 = new CTimp128T();
                    mq6.Timp128TDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq6.Timp128TDeviceProps;
                    mq6.SetLocationID(ref o);

                    var tmp6 = _CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps;
                    Array.Resize(ref tmp6, tmp6.Length + 1);
                    tmp6[tmp6.Length-1] = (CTimp128TDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps = tmp6;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128td:

                    CTimp128TD mq7 = new CTimp128TD();
                    mq7.Timp128TDDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq7.Timp128TDDeviceProps;
                    mq7.SetLocationID(ref o);

                    var tmp7 = _CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps;
                    Array.Resize(ref tmp7, tmp7.Length + 1);
                    tmp7[tmp7.Length-1] = (CTimp128TDDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps = tmp7;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128v:

                    CTimp128V mq8 = new CTimp128V();
                    mq8.Timp128VDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq8.Timp128VDeviceProps;
                    mq8.SetLocationID(ref o);

                    var tmp8 = _CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps;
                    Array.Resize(ref tmp8, tmp8.Length + 1);
                    tmp8[tmp8.Length-1] = (CTimp128VDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps = tmp8;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128vd:

                    CTimp128VD mq9 = new CTimp128VD();
                    mq9.Timp128VDDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq9.Timp128VDDeviceProps;
                    mq9.SetLocationID(ref o);

                    var tmp9 = _CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps;
                    Array.Resize(ref tmp9, tmp9.Length + 1);
                    tmp9[tmp9.Length-1] = (CTimp128VDDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps = tmp9;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128vt:


                    CTimp128VT mq10 = new CTimp128VT();
                    mq10.Timp128VTDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq10.Timp128VTDeviceProps;
                    mq10.SetLocationID(ref o);

                    var tmp10 = _CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps;
                    Array.Resize(ref tmp10, tmp10.Length + 1);
                    tmp10[tmp10.Length-1] = (CTimp128VTDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps = tmp10;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp128vtd:


                    CTimp128VTD mq11 = new CTimp128VTD();
                    mq11.Timp128VTDDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq11.Timp128VTDDeviceProps;
                    mq11.SetLocationID(ref o);

                    var tmp11 = _CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps;
                    Array.Resize(ref tmp11, tmp11.Length + 1);
                    tmp11[tmp11.Length-1] = (CTimp128VTDDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps = tmp11;

                    break;
                // Unlike the other cases, dc_timp48 has no plain Timp48 list. It builds a CTimp48T
                // and appends to Timp48TDeviceProps, so these records also raise the counts in
                // GetMaxBmas and GetMaxBmasPerBox.
                case WeldeNor.Constants.EDevice.dc_timp48:


                    CTimp48T mq12 = new CTimp48T();
                    mq12.Timp48TDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq12.Timp48TDeviceProps;
                    mq12.SetLocationID(ref o);

                    var tmp12 = _CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps;
                    Array.Resize(ref tmp12, tmp12.Length + 1);
                    tmp12[tmp12.Length-1] = (CTimp48TDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps = tmp12;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp48v:

                    CTimp48V mq13 = new CTimp48V();
                    mq13.Timp48VDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq13.Timp48VDeviceProps;
                    mq13.SetLocationID(ref o);

                    var tmp13 = _CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps;
                    Array.Resize(ref tmp13, tmp13.Length + 1);
                    tmp13[tmp13.Length-1] = (CTimp48VDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps = tmp13;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp48vt:

                    CTimp48VT mq14 = new CTimp48VT();
                    mq14.Timp48VTDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq14.Timp48VTDeviceProps;
                    mq14.SetLocationID(ref o);

                    var tmp14 = _CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps;
                    Array.Resize(ref tmp14, tmp14.Length + 1);
                    tmp14[tmp14.Length-1] = (CTimp48VTDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps = tmp14;

                    break;
                case WeldeNor.Constants.EDevice.dc_timp48vtd:

                    CTimp48VTD mq15 = new CTimp48VTD();
                    mq15.Timp48VTDDeviceProps.SetValues((WeldeNor.CCP2DeviceProps)obj);
                    o = mq15.Timp48VTDDeviceProps;
                    mq15.SetLocationID(ref o);

                    var tmp15 = _CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps;
                    Array.Resize(ref tmp15, tmp15.Length + 1);
                    tmp15[tmp15.Length-1] = (CTimp48VTDDeviceProps)o;
                    _CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps = tmp15;

                    break;
                default:


                    // The error is logged and the method returns Failure without throwing, and
                    // DeviceProperties is left unchanged.
                    _Logger.LogIt(ELogLevels.Error,
                        String.Format("Device type {0} not implemented", c),
                        "C:\\TeltaRia\\Branches\\Aurora\\1.1\\Code\\Aurora\\BusinessModels\\KernelManager.cs", "AddChangedDeviceToDevProps");

                    rt = EErrorCode.Failure;
                    break;
            }


            return rt;
        }

        /// <summary>
        /// Yields every channel of the configuration, one channel group after the other (see
        /// ChannelConfigIterator). Nothing is read until the caller enumerates it, so a null config
        /// throws on the first MoveNext, not at the call.
        /// </summary>
        private static IEnumerable<IChannel> GetAllChannelsFromConfig(CConfig config)
        {
            return new ChannelConfigIterator(-2) { Settings = config };
        }

        /// <summary>
        /// Adds up the lengths of thirteen device-property arrays and multiplies the sum by 3.
        /// Timp012, Timp128SR and Timp128SRD records are not counted even though
        /// AddChangedDeviceToDevProps appends them. Example: two Timp120 records and one Timp48T
        /// record give (2 + 1) * 3 = 9. With no records the result is 0, and any null array among
        /// the thirteen throws NullReferenceException.
        /// </summary>
        private int GetMaxBmas()
        {
            
            return (0
                + _CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps.Length
                ) * 3;
        }

        private int GetMaxBmasPerBox()
        {
            // Sums the same thirteen arrays as GetMaxBmas, without the factor of 3.
            int cnt = 0 + _CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps.Length
                + _CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps.Length;

            // Only a count of exactly one selects the one-box-stack limit. A count of 0 falls
            // through to _MaxBmasPerDaisyChain just as 2 or more does. Example: a single Timp128V
            // record gives cnt 1 and returns _MaxBmasPerDaisyChainOnOneBoxStack, while adding one
            // Timp48VT record makes cnt 2 and switches the result to _MaxBmasPerDaisyChain.
            if(cnt==1)
            {
                return _MaxBmasPerDaisyChainOnOneBoxStack;
            }
            else return _MaxBmasPerDaisyChain;
        }
    }
}
