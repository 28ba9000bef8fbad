/*
 * Tracks which meter data types are enabled and raises SendMeter to turn each one on or off.
 * AddMeterCommand and RemoveMeterCommand map a command to a pack type and record or drop it. A
 * one-minute timer runs while any type is tracked and re-sends an enable for each one.
 * StopAllMeters sends a disable for every tracked type and empties the set.
 */
using C1Logger;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Timers;
using static WeldeNor.Constants;

namespace DeviceManagers.Kanab
{
    internal class MeterManager : IDisposable
    {
        public delegate void SendMeterCommandDelegate(EDataType type, bool enable);
        public event SendMeterCommandDelegate SendMeter;

        private readonly Logger _Logger = Logger.Log;

        /// <summary>
        /// The value is always true, so only the keys matter. The concurrent dictionary lets the
        /// timer thread enumerate while commands add or remove entries.
        /// </summary>
        private readonly ConcurrentDictionary<EDataType, bool> _MeterCommandList = new ConcurrentDictionary<EDataType, bool>();
        /// <summary>
        /// One minute in milliseconds: 1 × 60 × 1000 = 60000.
        /// </summary>
        private const double _TimerInterval = 1 * 60 * 1000;
        private readonly Timer _Timer = new Timer(_TimerInterval);


        public MeterManager()
        {
            _Timer.Elapsed += Timer_Elapsed;
        }


        #region -- IDisposable Support --
        private bool disposedValue;

        /// <summary>
        /// Stops the timer before disposing it, so no further resends fire. The flag makes repeated
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _Timer.Stop();
                    _Timer.Dispose();
                    _MeterCommandList.Clear();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion -- IDisposable Support --


        public void AddMeterCommand(WeldeNor.CMeterCmd cmd)
        {
            // Requires at least one meter and at least two ID nodes. The type comes from the
            // second-to-last node: with four nodes, index 2.
            var IDs = cmd.Meter[0].LocationID.IDNode;
            var type = (EDataType)IDs[IDs.Length - 2].Type;
            type = AdjustType(type);

            // TryAdd fails for a type already tracked, so a duplicate or another command that maps
            // to the same pack sends no second enable.
            if(_MeterCommandList.TryAdd(type, true))
            {
                SendMeter?.Invoke(type, true);
            }

            if (!_Timer.Enabled)
            {
                _Timer.Enabled = true;
            }
        }

        public void RemoveMeterCommand(WeldeNor.CMeterCmd cmd)
        {
            var IDs = cmd.Meter[0].LocationID.IDNode;
            var type = (EDataType)IDs[IDs.Length - 2].Type;
            type = AdjustType(type);

            // Entries are not counted, so one removal disables the pack even if several added
            // commands mapped to it.
            if (_MeterCommandList.TryRemove(type, out _))
            {
                SendMeter?.Invoke(type, false);
            };

            if(!_MeterCommandList.Any())
            {
                _Timer.Enabled = false;
            }
        }

        public void StopAllMeters()
        {
            // The timer is disabled first so a later tick does not re-enable meters while they are
            // being stopped.
            _Timer.Enabled = false;

            foreach (var kvp in _MeterCommandList)
            {
                _Logger.LogIt(ELogLevels.Debug, $"stopping meter {kvp}");
                SendMeter?.Invoke(kvp.Key, false);
            }

            _MeterCommandList.Clear();
        }

        /// <summary>
        /// Groups several source types under one pack type. For example, LagOutput1_1 maps to
        /// LagInputLevel, and any type not listed maps to AudioMeterPackA.
        /// </summary>
        static private EDataType AdjustType(EDataType type)
        {
            switch (type)
            {
                case EDataType.LagOutput1_1:
                case EDataType.LagInput1_1:
                    return EDataType.LagInputLevel;
                case EDataType.AntiClipSidechain_1:
                case EDataType.LimiterDetailedGR_1:
                    return EDataType.LimiterMeterPack;
                case EDataType.AudioPresenceWatch_1:
                case EDataType.LimiterGainReduction_1:
                default:
                    return EDataType.AudioMeterPackA;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread every minute. Any exception, including one from a
        /// subscriber, is swallowed, so resending continues on later ticks.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                foreach (var kvp in _MeterCommandList)
                {
                    _Logger.LogIt(ELogLevels.Debug, $"Resending meter {kvp}");
                    SendMeter?.Invoke(kvp.Key, true);
                }
            }
            catch { }
        }
    }
}
