/*
 * Exposes three IXaml operations, and each one passes its typed DataSet parameter through one
 * generic helper to CodingSystemsDAL.GetData and returns the filled typed DataSet. The public
 * operation and the helper each write their own entry and exit trace records when tracing is
 * enabled, so one call produces two nested trace pairs. Any exception from the data layer reaches
 * the caller as a FaultException with the message "dataBaseError" rather than as the original
 * exception.
 */
using System;
using System.Data;
using MinoTia.EVS.Xaml;
using XamlDataContracts;
using MinoTia.EVS.DAL;

namespace MinoTia.EVS.XamlService
{
    public class XamlFilter : IXaml
    {
        /// <summary>
        /// D needs a parameterless constructor and must derive from DataSet. The catch turns every
        /// data-layer exception into a FaultException, so service clients get a fault rather than
        /// an unhandled error.
        /// </summary>
        private D Fill<D, P>(P parameter) where D : DataSet, new() where P : DataSet
        {
            // The start time is captured once and handed to both Entry and Exit, so the exit
            // record can span the whole call.
            DateTime t = DateTime.UtcNow;
            if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
            try
            {
                return CodingSystemsDAL.GetData<D, P>(parameter, 0);
            }
            catch { throw new System.ServiceModel.FaultException("dataBaseError"); }
            finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
        }

        #region IXaml Members

        /// <summary>
        /// Adds nothing beyond tracing around Fill. A data failure surfaces here as the
        /// FaultException raised inside Fill.
        /// </summary>
        public RootXaml GetRootXaml(RootXamlPar parameter)
        {
            DateTime t = DateTime.UtcNow;
            if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
            try
            {
                return Fill<RootXaml, RootXamlPar>(parameter);
            }
            finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
        }

        /// <summary>
        /// Follows the same pattern as GetRootXaml, using the XAMLFiltr parameter and result pair.
        /// </summary>
        public XAMLFiltr GetXamlFiltr(XAMLFiltrPar parameter)
        {
            DateTime t = DateTime.UtcNow;
            if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
            try
            {
                return Fill<XAMLFiltr, XAMLFiltrPar>(parameter);
            }
            finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
        }

        /// <summary>
        /// Follows the same pattern for the reverse lookup pair.
        /// </summary>
        public DSXamlReverse GetXamlReverse(DSXamlReversePar parameter)
        {
            DateTime t = DateTime.UtcNow;
            if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
            try
            {
                return Fill<DSXamlReverse, DSXamlReversePar>(parameter);
            }
            finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
        }

        #endregion
    }
}
