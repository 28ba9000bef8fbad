using System;
using Common.Enumerations;
using CommonUI.Interfaces;

namespace CP2
{
    public partial class CP2Provider : IUIProvider
    {
        public bool LoadProvider(EProduct productType)
        {
            // This provider loads no sub-providers, so any call throws, as in the Kanab provider.
            throw new NotSupportedException();
        }
    }
}
