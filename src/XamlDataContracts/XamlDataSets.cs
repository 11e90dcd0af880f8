using System.Data;

namespace XamlDataContracts
{
    /// <summary>
    /// A data set named like its class, with one table named like its class that holds the given columns.
    /// </summary>
    public abstract class XamlDataSet : DataSet
    {
        protected XamlDataSet(params string[] columns)
        {
            DataSetName = GetType().Name;
            DataTable table = Tables.Add(DataSetName);
            foreach (string column in columns) table.Columns.Add(column);
        }
    }

    public class RootXamlPar : XamlDataSet { public RootXamlPar() : base("Name") { } }
    public class RootXaml : XamlDataSet { public RootXaml() : base("Xaml") { } }
    public class XAMLFiltrPar : XamlDataSet { public XAMLFiltrPar() : base("Name") { } }
    public class XAMLFiltr : XamlDataSet { public XAMLFiltr() : base("Xaml") { } }
    public class DSXamlReversePar : XamlDataSet { public DSXamlReversePar() : base("Xaml") { } }
    public class DSXamlReverse : XamlDataSet { public DSXamlReverse() : base("Name") { } }
}
