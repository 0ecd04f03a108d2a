/*
 * Exposes a harmonic analysis object to a generic RPC callback manager under the topic
 * "HarmonicAnalysis". Init casts the given manager to the generic manager type and registers this
 * handler, and Dispose unregisters it again. The private methods marked with RPCGenericAttribute
 * as Get or Set forward reads, writes and recalculations to the IHarmonicAnalysis passed to the
 * constructor. Each of them falls back to an empty string, to zero or to doing nothing when that
 * object is null. ExecuteCommand and ExecuteRequest return the invalid-method result for any
 * input, and GetItem returns null for any item.
 */
using System;
using Perception.RPC_Callback;
using Perception.ZENLELIX.HarmonicAnalysis;
using Perception.Common;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    public class HarmonicRPCHandler : IRPC_GenericCallbackHandler, IDisposable
    {
        /// <summary>
        /// Manager instance
        /// </summary>
        IRPC_GenericCallbackManager m_RPC_GenericCallbackManager;

        /// <summary>
        /// Dispose flag
        /// </summary>
        bool m_bDisposed = false;

        /// <summary>
        /// The analysis object every attribute-marked method forwards to; it is set only in the
        /// constructor, and each method checks it for null before use.
        /// </summary>
        IHarmonicAnalysis m_iHarmAnalysis;

        /// <summary>
        /// True only while RegisterHandler has reported success; Init reads it to decide whether to
        /// unregister first, and Dispose clears it.
        /// </summary>
        bool m_bRegistered = false;

        internal HarmonicRPCHandler(IHarmonicAnalysis iHarmAnalysis)
        {
            m_iHarmAnalysis = iHarmAnalysis;
        }


        #region IRPC_GenericCallbackHandler Members

        /// <summary>
        /// Init
        /// </summary>
        public bool Init(IRPC_CallbackManager rpcCallbackManager)
        {
            // Get manager
            m_RPC_GenericCallbackManager = rpcCallbackManager as IRPC_GenericCallbackManager;

            // On a repeated Init, the handler is unregistered from the manager just obtained
            // before it registers again, so it is not registered twice there.
            if (m_bRegistered)
            {
                m_RPC_GenericCallbackManager.UnregisterHandler(this);
            }

            // Register handler
            m_bRegistered = m_RPC_GenericCallbackManager.RegisterHandler(this);

            // The registration result is both stored and returned, so a failed RegisterHandler
            // leaves m_bRegistered false and Init returns false.
            return m_bRegistered;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public RPC_CallbackResult ExecuteCommand(string item, string command)
        {
            // Plain string commands are not handled, so every item and command gets the
            // invalid-method result.
            return RPC_CallbackResult.RPC_INVALID_METHOD_OR_PARAMETERS;
        }

        /// <summary>
        /// Execute a request
        /// </summary>
        public RPC_CallbackResult ExecuteRequest(string item, string request, out string result)
        {
            // The out parameter must be assigned on every path, so it is set to an empty string
            // even though the request is rejected.
            result = string.Empty;
            return RPC_CallbackResult.RPC_INVALID_METHOD_OR_PARAMETERS;
        }

        /// <summary>
        /// Get item handler
        /// </summary>
        public IRPC_GenericCallbackHandler GetItem(string item)
        {
            return null;
        }

        /// <summary>
        /// Topic
        /// </summary>
        public string Topic
        {
            get
            {
                // Fixed topic name this handler reports to the manager.
                return "HarmonicAnalysis";
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Destructor
        /// </summary>
        ~HarmonicRPCHandler()
        {
            // Do dispose
            Dispose(false);
        }

        /// <summary>
        /// IDisposable::Dispose
        /// </summary>
        public void Dispose()
        {
            // Do dispose
            Dispose(true);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check dispose flag
            if (m_bDisposed)
            {
                // A second Dispose, or the finalizer running after Dispose, does nothing more.
                return;
            }

            // Do dispose of this
            if (disposing)
            {
                // Deregister hanlder manager
                if (m_RPC_GenericCallbackManager != null)
                {
                    // Reached only from the public Dispose, because the finalizer passes false and
                    // so never touches the manager.
                    m_RPC_GenericCallbackManager.UnregisterHandler(this);
                }
                m_bRegistered = false;
            }

            // Set dispose flag
            m_bDisposed = true;
        }

        #endregion

        // Instance methods



        /// <summary>
        /// Do recalculate and display results
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Set)]
        private void DoCalculateAtTime(double dCalculationTimeValue)
        {
            if (m_iHarmAnalysis != null)
            {
                // Recalculates at the given time value; the true argument is passed along
                // unchanged to the analysis object.
                m_iHarmAnalysis.DoRecalculate(dCalculationTimeValue,true);
            }
        }

        /// <summary>
        /// Do recalculate and display results
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Set)]
        private void DoReCalculate()
        {
            if (m_iHarmAnalysis != null)
            {
                // Same as DoCalculateAtTime but without a time value, again passing true.
                m_iHarmAnalysis.DoRecalculate(true);
            }
        }

        /// <summary>
        /// Get Trace names
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Get)]
        private void GetTraceNames(out string strTraceNames)
        {
            if (m_iHarmAnalysis != null)
            {
                // The trace names come back as a single string; with no analysis object the caller
                // gets an empty string.
                strTraceNames= m_iHarmAnalysis.TraceNames;
            }
            else
            {
                strTraceNames = "";
            }
        }

        /// <summary>
        /// Get Number of harmonics
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Get)]
        private void GetNumberOfHarmonics(out Int32 nHarmonics)
        {
            if (m_iHarmAnalysis != null)
            {
                nHarmonics= m_iHarmAnalysis.NumberOfHarmonics;
            }
            else
            {
                // Without an analysis object the reported count is 0.
                nHarmonics = 0;
            }
        }

        /// <summary>
        /// Set Number of harmonics
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Set)]
        private void SetNumberOfHarmonics(Int32 nHarmonics)
        {
            if (m_iHarmAnalysis != null)
            {
                // No range check is done here; any Int32, including 0 or a negative value, goes to
                // the analysis object as given.
                m_iHarmAnalysis.NumberOfHarmonics = nHarmonics;
            }
        }

        /// <summary>
        /// Get Number of cycles
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Get)]
        private void GetNumberOfUsedCycles(out Int32 nNumberOfUsedCycles)
        {
            if (m_iHarmAnalysis != null)
            {
                nNumberOfUsedCycles = m_iHarmAnalysis.NumberOfUsedCycles;
            }
            else
            {
                nNumberOfUsedCycles = 0;
            }
        }

        /// <summary>
        /// Set Number of cycles
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Set)]
        private void SetNumberOfUsedCycles(Int32 nNumberOfUsedCycles)
        {
            if (m_iHarmAnalysis != null)
            {
                // Passed through unchecked, like SetNumberOfHarmonics.
                m_iHarmAnalysis.NumberOfUsedCycles = nNumberOfUsedCycles;
            }
        }

        /// <summary>
        /// Get whether a calculation is running
        /// </summary>
        [RPCGenericAttribute(RPCMethodType.Get)]
        private void IsCalculating(out Int32 nCalculating)
        {
            if (m_iHarmAnalysis != null)
            {
                // The boolean state is sent as an Int32: 1 while calculating, 0 otherwise.
                if (m_iHarmAnalysis.IsCalculating)
                {
                    nCalculating = 1;
                }
                else
                {
                    nCalculating = 0;
                }
                
            }
            else
            {
                // A missing analysis object reads as not calculating, 0.
                nCalculating = 0;
            }

        }
    }
}
