using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureDiagnostics;
using FeatureGenerics;
using FeatureGenerics.Scripts;

/// <summary>
/// Class-definition for DiagnosticValuesScript.
/// 
/// @represents FeatureData
/// @commands GetDiagnostics
/// @responses DiagnosticsResponse
/// @required 
/// </summary>
internal abstract class DiagnosticValuesScript : FeatureScript
{
    #region Variables

    private IList<DiagnosticsValue> m_Values;
    #endregion

    #region Constructors

    /// <summary>
    /// Constructs a new DiagnosticValuesScript feature-script. 
    /// </summary>
    /// <param name="commManager">Communication manager used for script communication.</param>
    protected DiagnosticValuesScript(ICommunicationManager commManager)
        : base(commManager)
    {
        m_Values = new List<DiagnosticsValue>();
        
    }
    #endregion

    #region Protected virtual operations

    /// <summary>
    /// Sends a request for diagnostic values to the node declared in the argument.<br/>
    /// This virtual method will be implemented in one direct subclass of this class.
    /// </summary>
    /// <param name="node">Node to address message to.</param>
    protected abstract void RefreshDiagnosticValues(NetworkLayout.NetworkNode node);
    #endregion

    #region Protected properties

    /// <summary>
    /// Diagnotistic information collected by feature script.
    /// </summary>
    protected IList<DiagnosticsValue> DiagnosticValues
    {
        get
        {
            return m_Values;
        }
        set
        {
            m_Values = value;
        }
    }
    #endregion

    #region Public operations

    /// <summary>
    /// Returns a copy of diagnostics value collection.
    /// </summary>
    /// <returns>Copy of diagnostics value collection.</returns>
    internal IList<DiagnosticsValue> GetDiagnosticValues()
    {
        List<DiagnosticsValue> values = new List<DiagnosticsValue>(DiagnosticValues.Count);
        values.AddRange(DiagnosticValues);
        return values;
    }

    /// <summary>
    /// This method will request diagnotistic information from the node in the argument.
    /// The method will first clear the internal collection of diagnotistic information 
    /// and then call the method called RefreshDiagnosticValues which 
    /// is pure virtual in this class.
    /// </summary>
    /// <param name="node">Node to address message to.</param>
    internal void UpdateDiagnosticValues(NetworkLayout.NetworkNode node)
    {
        DiagnosticValues.Clear();
        RefreshDiagnosticValues(node);
    }        
    #endregion
}
