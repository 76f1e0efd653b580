/*
 * Builds a set of named DataTables for the PWM duty cycles, ten offset tables, reference voltage,
 * calibrated LED current and three CRC values, and queues per-node read and write actions whose
 * node-side work is left to subclasses through abstract methods. Each Queue*Write method checks
 * its input where a check exists, then wraps one Apply* override in a lambda and hands it to the
 * inherited QueueAction with a table key and a Write status. Each Queue*Clear method empties the
 * matching table at once and queues a read-side override with a Read status. The protected Add*Row
 * helpers append rows to the same tables, whose column types are fixed in the constructor, so
 * every table must exist in FeatureData before any clear or add touches it.
 */
using CommLayer;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using NetworkLayout;
using FeatureGenerics;
using FeatureGenerics.Scripts;

internal abstract class PwmFeatureScript : FeatureScript
{
    /// <summary>
    /// These ten values are the only percents the offset clear methods pass on: 10 to 50 go to
    /// ApplyOffsetPercent and 60 to 100 go to ApplyHighOffsetPercent. PERCENT10 and PERCENT100 also
    /// bound the offset write check.
    /// </summary>
    private const int PERCENT10 = 10;
    private const int PERCENT20 = 20;
    private const int PERCENT30 = 30;
    private const int PERCENT40 = 40;
    private const int PERCENT50 = 50;
    private const int PERCENT60 = 60;
    private const int PERCENT70 = 70;
    private const int PERCENT80 = 80;
    private const int PERCENT90 = 90;
    private const int PERCENT100 = 100;

    /// <summary>
    /// Each abstract member is one node-side step that only runs when the base class executes the
    /// lambda built by the matching Queue* method. The three Reset* members take no node and are
    /// called together by ResetAllCrcs.
    /// </summary>
    protected abstract void ApplyDutyCycles(List<DimmingState> dutyCycles, NetworkNode node);
    protected abstract void ReadDutyCycles(NetworkNode node);
    protected abstract void ApplyOffsets(List<CodedLightTable> offsets, NetworkNode node);
    protected abstract void ApplyOffsetPercent(NetworkNode node, int percent);
    protected abstract void ApplyHighOffsetPercent(NetworkNode node, int percent);
    protected abstract void ApplyCalibratedCurrent(ushort data, NetworkNode node);
    protected abstract void ReadCalibratedCurrent(NetworkNode node);
    protected abstract void ApplyReferenceVoltage(ushort data, NetworkNode node);
    protected abstract void ReadReferenceVoltage(NetworkNode node);
    protected abstract void ReadConfigurationCrc(NetworkNode node);
    protected abstract void ResetConfigurationCrc();
    protected abstract void ApplyConfigurationCrc(NetworkNode node);
    protected abstract void ReadOffset10To50Crc(NetworkNode node);
    protected abstract void ResetOffset10To50Crc();
    protected abstract void ApplyOffset10To50Crc(NetworkNode node);
    protected abstract void ReadOffset60To100Crc(NetworkNode node);
    protected abstract void ResetOffset60To100Crc();
    protected abstract void ApplyOffset60To100Crc(NetworkNode node);

    /// <summary>
    /// Every table goes into the inherited FeatureData under its own name, and each single-column
    /// table reuses that name for its column, so lookups by key and by column use the same string.
    /// </summary>
    protected PwmFeatureScript( ICommunicationManager commManager )
				: base( commManager )
			{
        // The duty cycle table has two columns, a byte one named PwmDutyCycleValues and a ushort
        // one named CalibratedLedCurrent. That second column is separate from the standalone
        // CalibratedLedCurrent table built further down.
        DataTable pwmDutyCycleValues = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues );
        pwmDutyCycleValues.Columns.Add( Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues, typeof( byte ) );
        pwmDutyCycleValues.Columns.Add( Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent, typeof( ushort ) );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues, pwmDutyCycleValues );

        // The ten offset tables share one layout from AddOffsetColumns: five offset columns (minus one, minus H,
        // zero, plus H, plus one), all short.
        DataTable pwmOffset10Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets10Percent );
        AddOffsetColumns( pwmOffset10Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets10Percent, pwmOffset10Percent );

        DataTable pwmOffset20Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets20Percent );
        AddOffsetColumns( pwmOffset20Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets20Percent, pwmOffset20Percent );

        DataTable pwmOffset30Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets30Percent );
        AddOffsetColumns( pwmOffset30Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets30Percent, pwmOffset30Percent );

        DataTable pwmOffset40Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets40Percent );
        AddOffsetColumns( pwmOffset40Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets40Percent, pwmOffset40Percent );

        DataTable pwmOffset50Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets50Percent );
        AddOffsetColumns( pwmOffset50Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets50Percent, pwmOffset50Percent );

        DataTable pwmOffset60Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets60Percent );
        AddOffsetColumns( pwmOffset60Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets60Percent, pwmOffset60Percent );

        DataTable pwmOffset70Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets70Percent );
        AddOffsetColumns( pwmOffset70Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets70Percent, pwmOffset70Percent );

        DataTable pwmOffset80Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets80Percent );
        AddOffsetColumns( pwmOffset80Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets80Percent, pwmOffset80Percent );

        DataTable pwmOffset90Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets90Percent );
        AddOffsetColumns( pwmOffset90Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets90Percent, pwmOffset90Percent );

        DataTable pwmOffset100Percent = new DataTable( Utility.FeatureSet.CodedLightPwm.PwmOffsets100Percent );
        AddOffsetColumns( pwmOffset100Percent );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsets100Percent, pwmOffset100Percent );

        // Reference voltage and calibrated current are single ushort columns, matching the ushort
        // values their write and add methods take.
        DataTable referenceVoltage = new DataTable( Utility.FeatureSet.CodedLightPwm.ReferenceVoltage );
        referenceVoltage.Columns.Add( Utility.FeatureSet.CodedLightPwm.ReferenceVoltage, typeof( ushort ) );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.ReferenceVoltage, referenceVoltage );

        DataTable calibratedLedCurrent = new DataTable( Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent );
        calibratedLedCurrent.Columns.Add( Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent, typeof( ushort ) );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent, calibratedLedCurrent );

        // The three CRC tables each hold a single byte column, and AddConfigurationCrcRow,
        // AddOffset10To50CrcRow and AddOffset60To100CrcRow feed them.
        DataTable configurationCrc = new DataTable( Utility.FeatureSet.CodedLightPwm.ConfigurationCrc );
        configurationCrc.Columns.Add( Utility.FeatureSet.CodedLightPwm.ConfigurationCrc, typeof( byte ) );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.ConfigurationCrc, configurationCrc );

        DataTable offset10To50Crc = new DataTable( Utility.FeatureSet.CodedLightPwm.Offset10To50Crc );
        offset10To50Crc.Columns.Add( Utility.FeatureSet.CodedLightPwm.Offset10To50Crc, typeof( byte ) );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.Offset10To50Crc, offset10To50Crc );

        DataTable offset60To100Crc = new DataTable( Utility.FeatureSet.CodedLightPwm.Offset60To100Crc );
        offset60To100Crc.Columns.Add( Utility.FeatureSet.CodedLightPwm.Offset60To100Crc, typeof( byte ) );
        FeatureData.Add( Utility.FeatureSet.CodedLightPwm.Offset60To100Crc, offset60To100Crc );
			}

			/// <summary>
			/// The whole list is checked before anything is queued, so a bad element queues no
			/// action. An empty list passes, because Any returns false.
			/// </summary>
			internal void QueueDutyCycleWrite( List<DimmingState> dutyCycles, NetworkNode node )
			{
        // Only Level is bounded here, and only from above. For example, a Level of 100 passes and
        // 101 throws.
        if ( dutyCycles.Any( dutyCycle => dutyCycle.Level > 100 ) )
        {
            throw new ArgumentException( string.Format(
                FeatureGenericStrings.Script_FeatureValueNotWithinRange, "DutyCycleValues", "Between 0 And 100" ) );
        }

        // The lambda captures the list reference, so changes the caller makes to the list before
        // the action runs are seen by ApplyDutyCycles.
        this.QueueAction( () => this.ApplyDutyCycles( dutyCycles, node ),
                          Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues, ReadWriteStatus.Write, node );
			}

			/// <summary>
			/// The duty cycle table is cleared right away, at queue time and not when the read
			/// runs, so it stays empty until new rows are appended.
			/// </summary>
			internal void QueueDutyCycleClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues].Clear();
        this.QueueAction( () => this.ReadDutyCycles( node ), Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues,
            ReadWriteStatus.Read, node );
			}

			/// <summary>
			/// This overload differs from the duty cycle one only by the list's element type. The
			/// action goes under the PwmOffsetsValues key rather than one of the ten per-percent
			/// table keys.
			/// </summary>
			internal void QueueDutyCycleWrite( List<CodedLightTable> offsetvalues, NetworkNode node )
			{
				// A percent fails if it is above 100 or not a multiple of ten. For example, 35
				// fails because 35 % 10 is 5, 110 fails on the bound, and 0 passes both tests.
				if ( offsetvalues.Any( offset => ( offset.Percent > PERCENT100 ) || ( offset.Percent % PERCENT10 != 0 ) ) )
		    {
		        throw new ArgumentException( FeatureCodedLightPwm.Strings.ww );
		    }

		    // As with the duty cycle write, nothing is queued if the check throws, and the offsets
		    // table is not cleared first.
		    this.QueueAction( () => this.ApplyOffsets( offsetvalues, node ),
                            Utility.FeatureSet.CodedLightPwm.PwmOffsetsValues, ReadWriteStatus.Write, node );
			}

			/// <summary>
			/// This queues the same ApplyOffsets action as the offset overload of
			/// QueueDutyCycleWrite but runs no percent check. It overloads the abstract
			/// ApplyDutyCycles by parameter type only.
			/// </summary>
			internal void ApplyDutyCycles( List<CodedLightTable> offsetvalues, NetworkNode node )
			{
        this.QueueAction( () => this.ApplyOffsets( offsetvalues, node ),
						  Utility.FeatureSet.CodedLightPwm.PwmOffsetsValues, ReadWriteStatus.Write, node );
			}

			/// <summary>
			/// All ten offset clear methods share one shape: empty one table, then queue a Read
			/// action under that same table's key.
			/// </summary>
			internal void QueueOffset10PercentClear( NetworkNode node )
			{
				// Clearing happens before queuing because the Add*Row helpers only append. Five
				// rows added by AddOffsets after an uncleared table would sit beside the old five.
				this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets10Percent].Clear();
				// The queued call is ApplyOffsetPercent, yet it is filed as ReadWriteStatus.Read
				// under the 10 percent key.
				this.QueueAction(
									() => this.ApplyOffsetPercent( node, PERCENT10 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets10Percent,
									ReadWriteStatus.Read,
									node );
			}

			internal void QueueOffset20PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets20Percent].Clear();
        this.QueueAction(
							             () => this.ApplyOffsetPercent( node, PERCENT20 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets20Percent,
							             ReadWriteStatus.Read,
							             node );
			}

			internal void QueueOffset30PercentClear( NetworkNode node )
			{
				this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets30Percent].Clear();
				this.QueueAction(
									() => this.ApplyOffsetPercent( node, PERCENT30 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets30Percent,
									ReadWriteStatus.Read,
									node );
			}

			internal void QueueOffset40PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets40Percent].Clear();
        this.QueueAction(
							()=> this.ApplyOffsetPercent( node, PERCENT40 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets40Percent,
							ReadWriteStatus.Read,
							node );
			}

			internal void QueueOffset50PercentClear( NetworkNode node )
			{
       this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets50Percent].Clear();
       this.QueueAction(
							() =>this.ApplyOffsetPercent( node, PERCENT50 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets50Percent,
							ReadWriteStatus.Read,
							node );
			}

			/// <summary>
			/// From 60 percent up, the clear methods call ApplyHighOffsetPercent instead of
			/// ApplyOffsetPercent. This split at 50/60 matches the Offset10To50Crc and
			/// Offset60To100Crc pair.
			/// </summary>
			internal void QueueOffset60PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets60Percent].Clear();
        this.QueueAction(
							() => this.ApplyHighOffsetPercent( node, PERCENT60 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets60Percent,
							ReadWriteStatus.Read,
							node );
			}

			internal void QueueOffset70PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets70Percent].Clear();
        this.QueueAction(
						() => this.ApplyHighOffsetPercent( node, PERCENT70 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets70Percent,
						ReadWriteStatus.Read,
						node );
			}

			internal void QueueOffset80PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets80Percent].Clear();
        this.QueueAction(
									() => this.ApplyHighOffsetPercent( node, PERCENT80 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets80Percent,
									ReadWriteStatus.Read,
									node );
			}

			internal void QueueOffset90PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets90Percent].Clear();
        this.QueueAction(
									() => this.ApplyHighOffsetPercent( node, PERCENT90 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets90Percent,
									ReadWriteStatus.Read,
									node );
			}

			internal void QueueOffset100PercentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmOffsets100Percent].Clear();
        this.QueueAction(
        		                       () => this.ApplyHighOffsetPercent( node, PERCENT100 ), Utility.FeatureSet.CodedLightPwm.PwmOffsets100Percent,
				                       ReadWriteStatus.Read,
				                       node );
			}

			/// <summary>
			/// The ushort is copied into the lambda's closure when queued, so the value written is
			/// the one passed here. No range check is made beyond the ushort type.
			/// </summary>
			internal void QueueCalibratedCurrentWrite( ushort data, NetworkNode node )
			{
        this.QueueAction( () => this.ApplyCalibratedCurrent( data, node ),
                          Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent, ReadWriteStatus.Write, node );
			}

			/// <summary>
			/// The calibrated current table is emptied at queue time, before ReadCalibratedCurrent
			/// runs.
			/// </summary>
			internal void QueueCalibratedCurrentClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent].Clear();
        this.QueueAction( () => this.ReadCalibratedCurrent( node ),
                          Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent, ReadWriteStatus.Read, node );
			}

			/// <summary>
			/// This works the same way as the calibrated current write: the value is captured when
			/// queued, and the table is not touched.
			/// </summary>
			internal void QueueReferenceVoltageWrite( ushort data, NetworkNode node )
			{
        this.QueueAction( () => this.ApplyReferenceVoltage( data, node ),
                          Utility.FeatureSet.CodedLightPwm.ReferenceVoltage, ReadWriteStatus.Write, node );
			}

			internal void QueueReferenceVoltageClear( NetworkNode node )
			{
				this.FeatureData[Utility.FeatureSet.CodedLightPwm.ReferenceVoltage].Clear();
				this.QueueAction( () => this.ReadReferenceVoltage( node ),
                            Utility.FeatureSet.CodedLightPwm.ReferenceVoltage, ReadWriteStatus.Read, node );
			}

			/// <summary>
			/// No value is passed, so what gets written comes entirely from the
			/// ApplyConfigurationCrc override.
			/// </summary>
			internal void QueueConfigurationCrcWrite( NetworkNode node )
			{
        this.QueueAction( () => this.ApplyConfigurationCrc( node ),
                          Utility.FeatureSet.CodedLightPwm.ConfigurationCrc, ReadWriteStatus.Write, node );
			}

			/// <summary>
			/// This clears the configuration CRC table now and queues ReadConfigurationCrc as a
			/// Read, following the same pattern as the other clear methods.
			/// </summary>
			internal void QueueConfigurationCrcClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.ConfigurationCrc].Clear();
        this.QueueAction( () => this.ReadConfigurationCrc( node ),
                          Utility.FeatureSet.CodedLightPwm.ConfigurationCrc, ReadWriteStatus.Read, node );
			}

			/// <summary>
			/// This is the 10 to 50 percent offset CRC write. Like the other CRC writes, it queues
			/// an override with no argument but the node.
			/// </summary>
			internal void QueueOffset10To50CrcWrite( NetworkNode node )
			{
        this.QueueAction( () => this.ApplyOffset10To50Crc( node ),
                          Utility.FeatureSet.CodedLightPwm.Offset10To50Crc, ReadWriteStatus.Write, node );
			}

			internal void QueueOffset10To50CrcClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.Offset10To50Crc].Clear();
        this.QueueAction( () => this.ReadOffset10To50Crc( node ),
                          Utility.FeatureSet.CodedLightPwm.Offset10To50Crc, ReadWriteStatus.Read, node );
			}

			/// <summary>
			/// This is the write for the 60 to 100 percent offset CRC, paired with
			/// ApplyHighOffsetPercent's range.
			/// </summary>
			internal void QueueOffset60To100CrcWrite( NetworkNode node )
			{
        this.QueueAction( () => this.ApplyOffset60To100Crc( node ),
                          Utility.FeatureSet.CodedLightPwm.Offset60To100Crc, ReadWriteStatus.Write, node );
			}

			internal void QueueOffset60To100CrcClear( NetworkNode node )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.Offset60To100Crc].Clear();
        this.QueueAction( () => this.ReadOffset60To100Crc( node ),
                          Utility.FeatureSet.CodedLightPwm.Offset60To100Crc, ReadWriteStatus.Read, node );
			}

			/// <summary>
			/// Starts the configuration CRC and both offset-table CRCs from empty byte lists.
			/// </summary>
			internal void ResetAllCrcs()
			{
        // Only the three abstract reset steps run here. None of the CRC DataTables are cleared,
        // since the Queue*CrcClear methods do that.
        this.ResetConfigurationCrc();
        this.ResetOffset10To50Crc();
        this.ResetOffset60To100Crc();
			}

			/// <summary>
			/// Rows are appended to whatever the duty cycle table already holds. Only
			/// QueueDutyCycleClear empties it, and a failed conversion on one element leaves
			/// earlier elements' rows in place.
			/// </summary>
			protected void AddDutyCycleRows( List<DimmingState> dutyCycles )
			{
        foreach ( DimmingState dutyCycle in dutyCycles )
        {
            // Percent goes into the byte PwmDutyCycleValues column and Level into the ushort CalibratedLedCurrent column (the names the data handler reads).
            // The DataTable converts each value on Add and throws if it does not fit the column
            // type.
            this.FeatureData[Utility.FeatureSet.CodedLightPwm.PwmDutyCycleValues].Rows.Add( dutyCycle.Percent, dutyCycle.Level );
        }
			}

			/// <summary>
			/// tableName must be a key already in FeatureData, and its table needs at least five
			/// columns. A single-column table such as ReferenceVoltage rejects a five-value row.
			/// </summary>
			protected void AddOffsetRows( string tableName, CodedLightTable offset )
			{
        this.AddOffsets( tableName, offset );
			}

			/// <summary>
			/// This appends one row to the single ushort column. Repeated calls without a clear
			/// accumulate rows.
			/// </summary>
			protected void AddReferenceVoltageRow( ushort data )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.ReferenceVoltage].Rows.Add( data );
			}

			protected void AddCalibratedCurrentRow( ushort data )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.CalibratedLedCurrent].Rows.Add( data );
			}
			
			/// <summary>
			/// The three CRC add helpers each append one byte row to their own table, so the table
			/// built in the constructor types each value on add.
			/// </summary>
			protected void AddConfigurationCrcRow( byte data )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.ConfigurationCrc].Rows.Add( data );
			}

			protected void AddOffset10To50CrcRow( byte data )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.Offset10To50Crc].Rows.Add( data );
			}

			protected void AddOffset60To100CrcRow( byte data )
			{
        this.FeatureData[Utility.FeatureSet.CodedLightPwm.Offset60To100Crc].Rows.Add( data );
			}

			/// <summary>
			/// The offset columns are short, named as the data handler reads them.
			/// </summary>
			private static void AddOffsetColumns( DataTable offsetDataTable )
			{
        // The column order here fixes which channel element lands where. Rows.Add in AddOffsets
        // maps element 0 to MinusOne through element 4 to PlusOne by position.
        offsetDataTable.Columns.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsetMinusOne, typeof( short ) );
        offsetDataTable.Columns.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsetMinusH, typeof( short ) );
        offsetDataTable.Columns.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsetZero, typeof( short ) );
        offsetDataTable.Columns.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsetPlusH, typeof( short ) );
        offsetDataTable.Columns.Add( Utility.FeatureSet.CodedLightPwm.PwmOffsetPlusOne, typeof( short ) );
			}

			/// <summary>
			/// Each channel adds one row, so a full table holds five rows in Channel0 to Channel4
			/// order. Each channel array needs at least five elements, or indexing throws before
			/// that row is added. Elements 0 to 4 land in
			/// PwmOffsetMinusOne, MinusH, Zero, PlusH and PlusOne. All five must convert to short.
			/// </summary>
			private void AddOffsets( string tableName, CodedLightTable offset )
			{
        // Rows go in one channel at a time, so if Channel3 has too few elements or a value that
        // does not fit short, the Channel0 to Channel2 rows are already in the table when the
        // exception leaves.
        this.FeatureData[tableName].Rows.Add(
							offset.Channel0[0], offset.Channel0[1], offset.Channel0[2], offset.Channel0[3], offset.Channel0[4] );
        this.FeatureData[tableName].Rows.Add(
							offset.Channel1[0], offset.Channel1[1], offset.Channel1[2], offset.Channel1[3], offset.Channel1[4] );
        this.FeatureData[tableName].Rows.Add(
							offset.Channel2[0], offset.Channel2[1], offset.Channel2[2], offset.Channel2[3], offset.Channel2[4] );
        this.FeatureData[tableName].Rows.Add(
							offset.Channel3[0], offset.Channel3[1], offset.Channel3[2], offset.Channel3[3], offset.Channel3[4] );
        this.FeatureData[tableName].Rows.Add(
							offset.Channel4[0], offset.Channel4[1], offset.Channel4[2], offset.Channel4[3], offset.Channel4[4] );
			}
}
