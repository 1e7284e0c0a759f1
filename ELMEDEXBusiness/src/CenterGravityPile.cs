/*
 * Holds one pass of the pile load analysis: its load table, its headings and its warnings.
 * winAnalysisReport prints an entry only when ListWorkLoad has rows. For each entry it prints the
 * heading, the centre of gravity, the rows, then the three warning lists in order.
 */
using System.Collections.Generic;

namespace ELMEDEX_Business
{
    /// <summary>
    /// One pass of the pile load analysis in clsReport.OLDReport: the centre of gravity, the
    /// pile load table with its heading, and the warnings of that pass.
    /// </summary>
    public class CenterGravityPile
    {
        public string TotLoad { get; set; }
        public string WDL { get; set; }
        public string WLL { get; set; }
        public string WWL { get; set; }
        /// <summary>
        /// Printed with the length unit as the group's centre of gravity; the tests show "0" for a
        /// square group centred on the origin.
        /// </summary>
        public string CGX { get; set; }
        public string CGY { get; set; }
        /// <summary>
        /// The table's title; the tests show "PILE LOADS EXCLUDING THE CAP WEIGHT" for the first
        /// pass and "PILE LOADS INCLUDING THE CAP WEIGHT" for the second.
        /// </summary>
        public string WorkLoadHeading { get; set; }
        public string Areq { get; set; }
        public string PileCapError { get; set; }
        public string Ianal1 { get; set; }
        public string IANAL { get; set; }
        public string Sect90 { get; set; }
        public string WTEMP { get; set; }
        public string d1 { get; set; }
        public List<string> WarningPileCenter { get; set; } = new List<string>();
        public List<string> Warnings { get; set; } = new List<string>();
        public List<string> WarningEdge { get; set; } = new List<string>();
        public List<ArrayTable> Eccentricity { get; set; } = new List<ArrayTable>();
        /// <summary>
        /// One row a pile: pile number, max load, min load and status ("O.K." or "CHECK"), all kept
        /// as text ready to print.
        /// </summary>
        public List<ArrayTable> ListWorkLoad { get; set; } = new List<ArrayTable>();
        public List<List<Piled>> PiledList { get; set; } = new List<List<Piled>>();
        public List<List<ArrayTable>> MaxMinWorkLoad { get; set; } = new List<List<ArrayTable>>();
        public List<List<ArrayTable>> PileCapDimension { get; set; } = new List<List<ArrayTable>>();
    }
}
