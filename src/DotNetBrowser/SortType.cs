/*
 * Sort modes that column headers carry in their Tag for the list sorter.
 */
#pragma warning disable 1591

namespace DotNetBrowser 
{
    internal enum SortType
    {
        StringSort,
        IntSort,
        DecimalSort,
        TimespanSort
    }
}
