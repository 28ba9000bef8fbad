/*
 * Copies the Filter array into the observable Filters collection and marks the post-gain meter as
 * a PostGain meter before running the base initializer; the collection holds the filter references
 * present at that call. Dispose suppresses finalization and calls the empty Dispose(bool).
 */
using WeldeNor;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CCTKSpeakerOutput : IDisposable, IHaveFilters
    {
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
        public override void ExtInitializer()
        {
            Filters = new ObservableCollection<CFilter>();
            foreach (var filter in Filter)
                Filters.Add(filter);
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            base.ExtInitializer();                        
        }
        //Dispose pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            
        }

    }
}
