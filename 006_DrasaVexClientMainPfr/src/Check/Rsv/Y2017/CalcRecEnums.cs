namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2017
{
    /// <summary>Rows of sections 1.1, 1.2, 1.3 and columns of a row in CalcRec's value grids.</summary>
    enum Line11 { RO01, RO1_1, RO1_11, RO2, RO3, RO3_1, ROZdrav, RO4, RO4_1, RO5 }
    enum Line12 { RO01, RO1_1, RO1_11, RO2, RO3, RO4 }
    enum Line13 { RO02, RO23, RO271, RO28, RO34 }
    enum ContentCol { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09, Col10, Col11, Col12, BaseColsCount }
}
