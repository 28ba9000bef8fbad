using System;
using Common;
using Common.Enumerations;
using Common.ViewModel;
using Common.Helpers;
using Common.Common;
using CommunicationManager;
using C1Logger;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
    }
}
