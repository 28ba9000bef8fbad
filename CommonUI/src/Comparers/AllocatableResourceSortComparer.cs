/*
 * Orders allocatable resources for the allocation list. Null items come first, then resources are
 * grouped by a fixed per-type rank from AllocationDataTypeSortIndex, and within a rank they are
 * ordered by the chosen mode. Alphanumeric and any unlisted mode compare HardwareAddressString
 * with NaturalComparer2. DeviceConnector groups by IDofDevice first and then compares addresses
 * the same way.
 */
using CommonUI.Helpers;
using DataModels.Interfaces;
using static WeldeNor.Constants;
using System;
using System.Collections.Generic;


namespace CommonUI.Comparers
{
    public class AllocatableResourceSortComparer : IComparer<IAllocatableResource>
    {
        #region MEMBER

        private NaturalComparer2 naturalComparer;
        private readonly Enumerations.EChannelSortBy _sortType;

        #endregion

        #region CTOR

        public AllocatableResourceSortComparer(Enumerations.EChannelSortBy sortType)
        {
            _sortType = sortType;
            naturalComparer = new NaturalComparer2();
        }

        #endregion

        #region METHOD

        public int Compare(IAllocatableResource x, IAllocatableResource y)
        {
            // Null items sort first; the sort mode below is reached when both items share a group.
            if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;

            if (x != null && y != null)
            {
                // A lower rank sorts earlier. For example, DT_Dante_Audio_IO (61) against
                // DT_Ext_Video (100) gives -39, so the Dante item comes first whatever the sort
                // mode.
                int dataTypeComparison = CompareResourceType(x.DataType, y.DataType);

                if (dataTypeComparison != 0) return dataTypeComparison;   // data type takes
            }

            switch (_sortType)
            {
                case Enumerations.EChannelSortBy.Alphanumeric:
                    return naturalComparer.DoCompare(x.HardwareAddressString, y.HardwareAddressString);
                case Enumerations.EChannelSortBy.DeviceConnector:
                    return DeviceCompare(x, y);
                default:
                    return naturalComparer.DoCompare(x.HardwareAddressString, y.HardwareAddressString);
            }
        }

        private int CompareResourceType(EDataType a, EDataType b)
        {
            return AllocationDataTypeSortIndex(a) - AllocationDataTypeSortIndex(b);
        }

        /// <summary>
        /// Device IDs decide the order across devices; the address breaks ties only inside one
        /// device.
        /// </summary>
        private int DeviceCompare(IAllocatableResource a, IAllocatableResource b)
        {
            if (a.IDofDevice == b.IDofDevice)
            {
                return naturalComparer.DoCompare(a.HardwareAddressString, b.HardwareAddressString);
            }
            else
            {
                return a.IDofDevice.CompareTo(b.IDofDevice);
            }
        }

        /// <summary>
        /// Public so that other code can rank types the same way. Audio types rank 50–61, video
        /// 100–102, unlisted types 150, and displays, assemblies, codec/scaler IO and touch panels
        /// 200–210. Unlisted types therefore sit between video and display entries. All ranks are
        /// small, so the difference in CompareResourceType cannot overflow.
        /// </summary>
        public static int AllocationDataTypeSortIndex(EDataType allocationDataType)
        {

            switch (allocationDataType)
            {
              
                case EDataType.DT_Asset_ASID:
                    return 50;
               
                case EDataType.DT_DSP_Audio_IO:
                    return 52;
                case EDataType.DT_Ext_Audio:
                    return 53;
              
                case EDataType.DT_WDSP_Audio_IO:
                    return 54;
             
                case EDataType.DT_Dante_Audio_IO:
                    return 61;

                // video allocation 
                case EDataType.DT_Ext_Video:
                    return 100;
                case EDataType.DT_Generic_Video:
                    return 101;
                case EDataType.DT_RGB_Video:
                    return 102;
                
                case EDataType.DT_Asset_Display:
                    return 200;
                
                case EDataType.DT_Asset_Assembly:
                    return 201;
                
                case EDataType.DT_ENC2_Video_IO:
                    return 206;
                case EDataType.DT_DEC2_Video_IO:
                    return 207;
                case EDataType.DT_ScalerCrosspoint_Video_IO:
                    return 208;

                case EDataType.DT_Touch_panel:
                    return 210;

                default:
                    return 150; // 150 >> others
            }
        }

        #endregion
    }

}
