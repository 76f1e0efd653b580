/*
 * Turns a numeric command id into a DALI command and sends it through the first handler with
 * two-line support, reading for queries and writing otherwise; returns the mapped result plus one
 * data byte.
 */
#region Using directives

using IOLab.Dali;
using System;
using System.Collections.Generic;
using System.Linq;

using DaliCommunicationModule;
#endregion

internal class DaliCommandRouter : CommandSender
{
    private readonly List<DaliIoHandler> _comm;

    internal DaliCommandRouter(List<DaliIoHandler> handlers)
    {
        _comm = handlers;
    }

    public CommunicationData CommandSend(byte shortAddress, int cmdId, byte data)
    {
        DaliResults daliResult;
        DaliCommands cmd = (DaliCommands)cmdId;
        IDaliObject daliObject = DaliUtils.Convert(cmd);

        if (daliObject != null)
        {
            //If the command is a query, use query method with the 'QueryResultValue' property
            if (daliObject.Query)
            {
                // For a query, data is passed by ref, so the returned byte is the handler's
                // answer; First throws if no handler has TwoLineSupport.
                daliResult = _comm.First(x => x.TwoLineSupport).SendCommand(shortAddress, daliObject, ref data);
            }
            else //Else use Send method
            {
                daliResult = _comm.First(x => x.TwoLineSupport).WriteCommand(shortAddress, daliObject, data);
            }
        }
        else
            daliResult = DaliResults.NoAnswer;

        var result = MemoryBankMapper.ToCommunicationResult(daliResult);

        // After a write, the returned byte is the input data unchanged.
        return new CommunicationData(result, new byte[1] { data });
    }
}
