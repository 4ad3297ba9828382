/*
 * Declares the error queue: its count, QueryNext and QueryAll for full results or for codes only,
 * and setting, adding or removing enabled events. The enabled events are passed as a numeric list
 * held in a string.
 */
using System.Collections.Generic;
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesStatusErrorQueue
  {
    int Count
    { get; }
    void AddEnabledEvents( string numericList );
    void RemoveEnabledEvents( string numericList );
    IList<ErrorQueryResult> QueryAll();
    int[] QueryAllCodes();
    ErrorQueryResult QueryNext();
    int QueryNextCode();
    void SetEnabledEvents( string numericList );
    }
  }
