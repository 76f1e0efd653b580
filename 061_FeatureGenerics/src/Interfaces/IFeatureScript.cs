using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics.Scripts;

namespace FeatureGenerics.Interfaces
{
    public interface IFeatureScript
    {
        event EventHandler<FeatureEventArgs> FeatureReceived;
        event EventHandler<FeatureEventArgs> FeatureWritten;
        event EventHandler<FeatureEventArgs> FeatureReset;

        DataTable GetData(string featureName);

        List<ushort> UsedMemoryBanks();
    }
}
