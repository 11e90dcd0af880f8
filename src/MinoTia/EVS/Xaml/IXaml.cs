/*
 * WCF service contract with three operations, each taking a one-table parameter data set and
 * returning a one-table result set.
 */
using System.ServiceModel;
using XamlDataContracts;

namespace MinoTia.EVS.Xaml
{
    [ServiceContract]
    public interface IXaml
    {
        [OperationContract]
        RootXaml GetRootXaml(RootXamlPar parameter);

        [OperationContract]
        XAMLFiltr GetXamlFiltr(XAMLFiltrPar parameter);

        [OperationContract]
        DSXamlReverse GetXamlReverse(DSXamlReversePar parameter);
    }
}
