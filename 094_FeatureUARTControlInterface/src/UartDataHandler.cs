/*
 * Exposes the base handler's Model and TempModel as UART view model data for the feature-data code
 * of this partial class.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureUARTControlInterface;
using Utility;
using Parameter = FeatureGenerics.ViewModel.Parameter<int>;

internal partial class UartDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region private properties
    /// <summary>
    /// Each access casts; a model of another type throws InvalidCastException.
    /// </summary>
    private UARTViewModelData UARTModel
    {
        get { return (UARTViewModelData)Model; }
    }

    private UARTViewModelData UARTTempModel
    {
        get { return (UARTViewModelData)TempModel; }
    }

    #endregion // private properties
}
