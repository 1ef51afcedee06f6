namespace BReport
{
    /// <summary>
    /// The texts GlobalFunctions reads from its resources: messages and the pieces of the code a
    /// new report, job or document-folder script starts with. Those resources are not in the tree,
    /// so each piece comes back as its own name.
    /// </summary>
    internal static class R
    {
        internal static string BnsNameSpace => nameof(BnsNameSpace);
        internal static string CE => nameof(CE);
        internal static string CI => nameof(CI);
        internal static string CN => nameof(CN);
        internal static string CR => nameof(CR);
        internal static string CS => nameof(CS);
        internal static string CT => nameof(CT);
        internal static string DQ => nameof(DQ);
        internal static string DR => nameof(DR);
        internal static string DS => nameof(DS);
        internal static string E118 => nameof(E118);
        internal static string ER => nameof(ER);
        internal static string FD => nameof(FD);
        internal static string FS => nameof(FS);
        internal static string FT => nameof(FT);
        internal static string FU => nameof(FU);
        internal static string ID => nameof(ID);
        internal static string IM => nameof(IM);
        internal static string IR => nameof(IR);
        internal static string JB => nameof(JB);
        internal static string JE => nameof(JE);
        internal static string JP => nameof(JP);
        internal static string JS => nameof(JS);
        internal static string JT => nameof(JT);
        internal static string LI => nameof(LI);
        internal static string LV => nameof(LV);
        internal static string M2 => nameof(M2);
        internal static string PC => nameof(PC);
        internal static string PF => nameof(PF);
        internal static string PVAL => nameof(PVAL);
        internal static string RA => nameof(RA);
        internal static string RE => nameof(RE);
        internal static string RL => nameof(RL);
        internal static string RP => nameof(RP);
        internal static string RQ => nameof(RQ);
        internal static string RR => nameof(RR);
        internal static string RS => nameof(RS);
        internal static string RT => nameof(RT);
        internal static string RW => nameof(RW);
        internal static string SDtNameSpace => nameof(SDtNameSpace);
        internal static string SL => nameof(SL);
        internal static string SR => nameof(SR);
        internal static string Selectitem => nameof(Selectitem);
        internal static string Selectparameter => nameof(Selectparameter);
        internal static string System => nameof(System);
        internal static string SystemDotData => nameof(SystemDotData);
        internal static string TO => nameof(TO);
        internal static string VF => nameof(VF);
    }
}
