using System;
using Common;
using Common.Enumerations;
using Common.Helpers;
using C1Logger;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
    }
}
