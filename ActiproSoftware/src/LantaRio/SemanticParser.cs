/*
 * Parses a namespace's text by starting a parse on a new SemanticParseDataTarget, then polling a
 * static flag that its ParserReady event sets, and finally storing a clone of the collected code
 * areas on the namespace.
 */
using System;
using BSource;

namespace LantaRio
{
    public class SemanticParser
    {
        private static SemanticParseDataTarget target;
        private static bool _blnReady = false;

        public static void Parse(ref CodeNamespace ns)
        {
            try
            {
                // Reset first so a completion left over from an earlier call cannot end this wait
                // early.
                _blnReady = false;
                target = new SemanticParseDataTarget();
                target.ParserReady += new LantaRio.SemanticParseDataTarget.SemanticParserReadyEventHandler(this_ParserReady);
                target.Parse(ns.Text);
                while (!_blnReady)
                {
                    ZalriLor.Functions.Yield(200);
                }
                ns.ItemAreas = (CodeAreas)target.ItemAreas.Clone();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // A fresh delegate removes the handler because delegates compare equal by method
                // and target.
                target.ParserReady -= new LantaRio.SemanticParseDataTarget.SemanticParserReadyEventHandler(this_ParserReady);
            }
        }

        static void this_ParserReady()
        {
            SemanticParser._blnReady = true;
        }
    }
}
