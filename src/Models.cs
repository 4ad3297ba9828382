/*
 * Holds model name constants; the DL215 constant is the one named in the class's InstrumentModels
 * attribute.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  [InstrumentModels(Models.DL215)]
  static class Models
  {
    internal const string Any = "";

    internal const string DL215 = "DL215";
  }
}
